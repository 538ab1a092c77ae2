/*
 * Report of corn analyses. Itens is not created here, so it stays null until set, and
 * RelatorioDTO.Normaliza then skips it instead of trimming each AnoFormatado.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class AnalisesDeMilhoDTO : RelatorioDTO
    {
        public List<Item> Itens { get; set; }

        public class Item
        {
            public int Id { get; set; }
            public string AnoFormatado { get; set; }
            public DateTime DataDaAmostragem { get; set; }
            public int NumeroDaAmostra { get; set; }
            public decimal Umidade { get; set; }
        }
    }
}
