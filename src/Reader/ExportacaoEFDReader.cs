/*
 * Lists one company's records from QueryItens into a new report and normalizes the report before
 * returning it.
 */
using System.Linq;
using DataAccess.Context;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class ExportacaoEFDReader : BasicReader
  {
    public ExportacoesEFDDTO ListaExportacoes(int idEmpresa)
    {
      var relatorio = new ExportacoesEFDDTO();

      relatorio.Itens = QueryItens.Where(e => e.IdEmpresa == idEmpresa).ToList();

      relatorio.Normaliza();

      return relatorio;
    }
  }
}
