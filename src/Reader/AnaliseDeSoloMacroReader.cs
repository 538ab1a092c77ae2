/*
 * Returns the first analysis in QueryAnalises whose Id equals idAnalise, or the default (null)
 * when none matches.
 */
using System.Linq;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnaliseDeSoloMacroReader : BasicReader
  {
    public AnaliseDeSoloMacroDTO ConsultaAnalise(int idAnalise)
    {
      return QueryAnalises.FirstOrDefault(a => a.Id == idAnalise);
    }
  }
}
