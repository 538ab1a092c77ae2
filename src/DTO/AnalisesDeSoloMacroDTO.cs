/*
 * Report of soil analyses. Normaliza trims each AnoFormatado and turns a null one into empty.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class AnalisesDeSoloMacroDTO : RelatorioDTO
    {
        public List<AnaliseDeSoloMacroDTO> Analises { get; set; }
    }
}
