/*
 * Technical sheet of a packing product: the product with its unit of measure, its net weight, and
 * the stock items with quantities that compose it. ItemDeEstoqueDTO serves both the product and
 * each component, so both carry the unit abbreviation for display.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class FichaTecnicaPackingDTO
    {
        public int Id { get; set; }
        public byte[] TimeStamp { get; set; }
        public string Descricao { get; set; }
        public decimal PesoLiquido { get; set; }
        public ItemDeEstoqueDTO Produto { get; set; }
        public List<ItemDTO> Itens { get; set; }

        public class ItemDeEstoqueDTO
        {
            public int Id { get; set; }
            public string Nome { get; set; }
            public UnidadeDeMedidaDTO UnidadeDeMedida { get; set; }
        }

        public class UnidadeDeMedidaDTO
        {
            public int Id { get; set; }
            public string Abreviatura { get; set; }
        }

        public class ItemDTO
        {
            public int Id { get; set; }
            public decimal Quantidade { get; set; }
            public ItemDeEstoqueDTO ItemDeEstoque { get; set; }
        }
    }
}
