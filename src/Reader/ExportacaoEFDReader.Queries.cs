/*
 * Projects the export records to DTOs with their period, company id and file name. No order is
 * applied, so rows come back in whatever order the database returns them.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class ExportacaoEFDReader
  {
    /// <summary>
    /// The EFD export records of every company.
    /// </summary>
    public IQueryable<ExportacaoEFDDTO> QueryItens => from exportacao in Db.GetTable<ExportacaoEFDEntity>()
      select new ExportacaoEFDDTO
      {
        DataFinal = exportacao.DataFinal,
        DataInicial = exportacao.DataInicial,
        Id = exportacao.Id,
        IdEmpresa = exportacao.IdEmpresa,
        NomeDoArquivo = exportacao.NomeDoArquivo
      };
  }
}
