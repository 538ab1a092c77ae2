/*
 * Reuses AnaliseDeSoloMacroReader's query through a new instance on every read of the property.
 */
using System.Linq;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnalisesDeSoloMacroReader
  {
    private IQueryable<AnaliseDeSoloMacroDTO> QueryAnalises => new AnaliseDeSoloMacroReader().QueryAnalises;
  }
}
