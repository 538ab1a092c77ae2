/*
 * Builds a cost activation report for one agricultural year, crop and company. Cost rows from
 * recuperaCustos are merged with stored activations from recuperaAtivacoes, matched by year and
 * month. The three ids are stored in fields before either query is built. The allowed company ids
 * and the balance closing month are read from the repository on first use and then cached for the
 * life of the reader.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Context;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AtivacoesDeCustosReader : BasicReader
  {
    private readonly Repositorio repositorio = new Repositorio();

    private List<int> idsEmpresas;
    public List<int> IdsEmpresas
    {
      get
      {
        if (idsEmpresas != null)
        {
          return idsEmpresas;
        }

        // The list is cached after the first read. A null result is not cached, so the repository
        // would be called again on the next access.
        idsEmpresas = repositorio.Empresas.ListaIdsDasEmpresasPermitidas();
        return idsEmpresas;
      }
    }

    private int? mesDeEncerramentoDeBalanco;
    public int MesDeEncerramentoDeBalanco
    {
      get
      {
        if (mesDeEncerramentoDeBalanco != null)
        {
          return (int)mesDeEncerramentoDeBalanco;
        }

        // O valor do parâmetro do sistema relaciona-se com o mês de início do ano agrícola, enquanto que o relatório de ativação de custos
        // se refere ao mês de encerramento. Por isso, tem que fazer a conversão abaixo.
        mesDeEncerramentoDeBalanco = repositorio.ParametrosDeSistema.ValorDeParametroAsInt("MES_INICIAL_DO_ANO_AGRICOLA");
        // Moves the starting month back by one and wraps January to December. A start of 7 gives
        // 6, and a start of 1 gives 12. A stored value of zero or less also gives 12.
        mesDeEncerramentoDeBalanco = mesDeEncerramentoDeBalanco > 1
          ? mesDeEncerramentoDeBalanco - 1
          : 12;

        return (int)mesDeEncerramentoDeBalanco;
      }
    }

    /// <summary>
    /// Every ListaAtivacoes call on this reader reuses and returns this one report instance.
    /// </summary>
    private readonly AtivacoesDeCustosDTO relatorio = new AtivacoesDeCustosDTO
    {
      Itens = new List<AtivacoesDeCustosDTO.ItemDTO>()
    };

    private int idAnoAgricola;
    private int idCultura;
    private int idEmpresa;

    public AtivacoesDeCustosDTO ListaAtivacoes(int idAnoAgricola, int idCultura, int idEmpresa)
    {
      this.idAnoAgricola = idAnoAgricola;
      this.idCultura = idCultura;
      this.idEmpresa = idEmpresa;

      // The costs must be loaded first, because carregaAtivacoes matches activations against these
      // items and then appends the activations left over.
      relatorio.Itens = recuperaCustos().ToList();
      carregaAtivacoes(recuperaAtivacoes());

      return relatorio;
    }

    private void carregaAtivacoes(IQueryable<AtivacoesDeCustosDTO.ItemDTO> queryAtivacoes)
    {
      // ToDictionary throws if two activations share the same Ano and Mes.
      var ativacoes = queryAtivacoes.ToDictionary(a => new { a.Ano, a.Mes });

      foreach (var itemRelatorio in relatorio.Itens)
      {
        // Anonymous types with the same property names and types compare by value, so this key
        // finds the matching dictionary entry.
        var chave = new { itemRelatorio.Ano, itemRelatorio.Mes };
        if (ativacoes.ContainsKey(chave))
        {
          var ativacao = ativacoes[chave];
          itemRelatorio.Id = ativacao.Id;
          itemRelatorio.ValorAtivado = ativacao.ValorAtivado;
          // Removing matched entries leaves only activations that have no cost row, and the loop
          // below appends those.
          ativacoes.Remove(chave);
        }
      }

      foreach (var ativacaoRestante in ativacoes.Values)
      {
        relatorio.Itens.Add(ativacaoRestante);
      }

      // Sorting again is needed because the appended activations sit at the end. For example, an
      // activation for month 3 added after cost rows for months 1, 2 and 4 moves back between
      // months 2 and 4.
      relatorio.Itens = relatorio.Itens.OrderBy(i => i.Ano).ThenBy(i => i.Mes).ToList();
    }
  }
}
