/*
 * Report of EFD exports. Normaliza trims each NomeDoArquivo.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class ExportacoesEFDDTO : RelatorioDTO
    {
        public List<ExportacaoEFDDTO> Itens { get; set; }
    }
}
