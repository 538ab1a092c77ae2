using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnaliseDeMilhoReader
  {
    /// <summary>
    /// Inner join on the crop year: an analysis whose year row is missing is dropped.
    /// </summary>
    private IQueryable<AnaliseDeMilhoDTO> QueryAnalises =>
      from analise in Db.GetTable<AnaliseDeMilhoEntity>()
      join ano in Db.GetTable<AnoAgricolaEntity>() on analise.IdAnoAgricola equals ano.Id
      select new AnaliseDeMilhoDTO
      {
        Id = analise.Id,
        AnoFormatado = ano.AnoFormatado,
        DataDaAmostragem = analise.DataDaAmostragem,
        NumeroDaAmostra = analise.NumeroDaAmostra,
        Umidade = analise.Umidade
      };
  }
}
