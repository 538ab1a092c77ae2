/*
 * Carries one corn analysis as a flat record. AnalisesDeMilhoDTO.Item repeats the same five fields
 * for report rows.
 */
using System;

namespace DataTransfer.DTO
{
    public class AnaliseDeMilhoDTO
    {
        public int Id { get; set; }
        public string AnoFormatado { get; set; }
        public DateTime DataDaAmostragem { get; set; }
        public int NumeroDaAmostra { get; set; }
        public decimal Umidade { get; set; }
    }
}
