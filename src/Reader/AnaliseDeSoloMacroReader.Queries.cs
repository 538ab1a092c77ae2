using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnaliseDeSoloMacroReader
  {
    /// <summary>
    /// Inner join on the crop year: an analysis whose year row is missing is dropped. Also the
    /// source of AnalisesDeSoloMacroReader.
    /// </summary>
    internal IQueryable<AnaliseDeSoloMacroDTO> QueryAnalises =>
      from analise in Db.GetTable<AnaliseDeSoloMacroEntity>()
      join ano in Db.GetTable<AnoAgricolaEntity>() on analise.IdAnoAgricola equals ano.Id
      select new AnaliseDeSoloMacroDTO
      {
        Id = analise.Id,
        AnoFormatado = ano.AnoFormatado,
        DataDaAmostragem = analise.DataDaAmostragem,
        NumeroDaAmostra = analise.NumeroDaAmostra,
        Fosforo = analise.Fosforo,
        Potassio = analise.Potassio
      };
  }
}
