/*
 * Carries one soil analysis with phosphorus and potassium readings. AnalisesDeSoloMacroDTO lists
 * these, so its Normaliza trims AnoFormatado.
 */
using System;

namespace DataTransfer.DTO
{
    public class AnaliseDeSoloMacroDTO
    {
        public int Id { get; set; }
        public string AnoFormatado { get; set; }
        public DateTime DataDaAmostragem { get; set; }
        public int NumeroDaAmostra { get; set; }
        public decimal Fosforo { get; set; }
        public decimal Potassio { get; set; }
    }
}
