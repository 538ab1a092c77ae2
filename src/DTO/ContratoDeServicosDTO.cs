/*
 * A service contract with a supplier, split into items and each item into dated instalments. Both
 * levels use BindingList, which raises ListChanged on add, remove and reset, so a bound grid
 * follows edits. Children point up through IdContrato and IdItem.
 */
using System;
using System.ComponentModel;

namespace DataTransfer.DTO
{
    public class ContratoDeServicosDTO
    {
        public int Id { get; set; }
        public int IdFornecedor { get; set; }
        public string Descricao { get; set; }
        public DateTime DataDoContrato { get; set; }
        public BindingList<ItemDTO> Itens { get; set; }

        public class ItemDTO
        {
            public int Id { get; set; }
            public int IdContrato { get; set; }
            public string Descricao { get; set; }
            public decimal Valor { get; set; }
            public BindingList<ParcelaDTO> Parcelas { get; set; }
        }

        public class ParcelaDTO
        {
            public int Id { get; set; }
            public int IdItem { get; set; }
            public DateTime DataDeVencimento { get; set; }
            public decimal Valor { get; set; }
        }
    }
}
