/*
 * One EFD export for a company over a date range, with its output file name.
 */
using System;

namespace DataTransfer.DTO
{
    public class ExportacaoEFDDTO
    {
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public string NomeDoArquivo { get; set; }
    }
}
