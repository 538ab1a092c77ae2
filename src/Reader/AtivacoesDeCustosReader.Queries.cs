using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AtivacoesDeCustosReader
  {
    /// <summary>
    /// The costs of the crop year, crop and company (none when the company is not permitted), summed
    /// per balance closing: a cost dated up to the closing month is activated at that year's closing,
    /// a later one at the next year's.
    /// </summary>
    private IQueryable<AtivacoesDeCustosDTO.ItemDTO> recuperaCustos()
    {
      var permitidas = IdsEmpresas;
      var mes = MesDeEncerramentoDeBalanco;
      return from custo in Db.GetTable<CustoAAtivarEntity>()
             where custo.IdAnoAgricola == idAnoAgricola && custo.IdCultura == idCultura
                   && custo.IdEmpresa == idEmpresa && permitidas.Contains(custo.IdEmpresa)
             group custo by custo.Data.Month > mes ? custo.Data.Year + 1 : custo.Data.Year into custos
             select new AtivacoesDeCustosDTO.ItemDTO { Ano = custos.Key, Mes = mes, ValorDoCusto = custos.Sum(c => c.Valor) };
    }

    /// <summary>
    /// The stored activations of the crop year, crop and company (none when the company is not
    /// permitted).
    /// </summary>
    private IQueryable<AtivacoesDeCustosDTO.ItemDTO> recuperaAtivacoes()
    {
      var permitidas = IdsEmpresas;
      return from ativacao in Db.GetTable<AtivacaoDeCustoEntity>()
             where ativacao.IdAnoAgricola == idAnoAgricola && ativacao.IdCultura == idCultura
                   && ativacao.IdEmpresa == idEmpresa && permitidas.Contains(ativacao.IdEmpresa)
             select new AtivacoesDeCustosDTO.ItemDTO { Id = ativacao.Id, Ano = ativacao.Ano, Mes = ativacao.Mes, ValorAtivado = ativacao.ValorAtivado };
    }
  }
}
