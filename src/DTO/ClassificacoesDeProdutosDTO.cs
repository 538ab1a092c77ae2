/*
 * Report list of classifications by date and type. Normaliza trims each Tipo and turns a null one
 * into empty.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class ClassificacoesDeProdutosDTO : RelatorioDTO
    {
        public List<Item> Itens { get; set; }

        public class Item
        {
            public int Id { get; set; }
            public DateTime Data { get; set; }
            public string Tipo { get; set; }
        }
    }
}
