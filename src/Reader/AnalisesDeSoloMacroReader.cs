/*
 * Lists every analysis in QueryAnalises into a new report and normalizes it. The analyses are
 * sorted by AnoFormatado, then by sampling date, then by sample number.
 */
using System.Linq;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnalisesDeSoloMacroReader : BasicReader
  {
    public AnalisesDeSoloMacroDTO ListaAnalises()
    {
      AnalisesDeSoloMacroDTO relatorio = new AnalisesDeSoloMacroDTO();
      relatorio.Analises = QueryAnalises.OrderBy(a => a.AnoFormatado).ThenBy(a => a.DataDaAmostragem).ThenBy(a => a.NumeroDaAmostra).ToList();
      relatorio.Normaliza();
      return relatorio;
    }
  }
}
