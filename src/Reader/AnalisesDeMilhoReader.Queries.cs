/*
 * Builds the filtered list query for corn analyses. A filter field left null adds no condition, so
 * an empty filter returns every analysis. The filtered rows are then inner-joined to their crop
 * year, so an analysis whose year row is missing is dropped.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnalisesDeMilhoReader
  {
    /// <summary>
    /// The analyses the filter selects (both dates inclusive), by sampling date and sample number.
    /// </summary>
    private IQueryable<AnalisesDeMilhoDTO.Item> recuperaItens(FiltroDeAnalisesDeMilhoDTO filtro)
    {
      // AsQueryable widens the table to IQueryable, so each conditional Where can be reassigned to
      // the same variable.
      var analises = Db.GetTable<AnaliseDeMilhoEntity>().AsQueryable();
      if (filtro.IdAnoAgricola != null)
        analises = analises.Where(a => a.IdAnoAgricola == filtro.IdAnoAgricola);
      if (filtro.DataInicial != null)
        analises = analises.Where(a => a.DataDaAmostragem >= filtro.DataInicial);
      if (filtro.DataFinal != null)
        analises = analises.Where(a => a.DataDaAmostragem <= filtro.DataFinal);

      // The filters apply to the analysis table before the join. The query stays deferred and runs
      // only when the caller enumerates it.
      return from analise in analises
             join ano in Db.GetTable<AnoAgricolaEntity>() on analise.IdAnoAgricola equals ano.Id
             orderby analise.DataDaAmostragem, analise.NumeroDaAmostra
             select new AnalisesDeMilhoDTO.Item
             {
               Id = analise.Id,
               AnoFormatado = ano.AnoFormatado,
               DataDaAmostragem = analise.DataDaAmostragem,
               NumeroDaAmostra = analise.NumeroDaAmostra,
               Umidade = analise.Umidade
             };
    }
  }
}
