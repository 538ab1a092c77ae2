using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// A criterion left null selects every analysis.
    /// </summary>
    public class FiltroDeAnalisesDeMilhoDTO
    {
        public int? IdAnoAgricola { get; set; }
        public DateTime? DataInicial { get; set; }
        public DateTime? DataFinal { get; set; }
    }
}
