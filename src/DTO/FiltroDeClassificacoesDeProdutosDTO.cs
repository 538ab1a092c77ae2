using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A criterion left null selects every classification.
    /// </summary>
    public class FiltroDeClassificacoesDeProdutosDTO
    {
        public int? IdCultura { get; set; }
        public string Tipo { get; set; }
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
    }
}
