/*
 * Builds a report by running recuperaItens with the given filter, storing the results in Itens of
 * one report object kept by the reader, and calling Normaliza on it.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Context;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public partial class AnalisesDeMilhoReader : BasicReader
  {
    private readonly Repositorio repositorio = new Repositorio();

    /// <summary>
    /// Every call to ListaAnalises returns this same instance, so a later call replaces Itens on an
    /// object an earlier caller may still hold.
    /// </summary>
    private readonly AnalisesDeMilhoDTO relatorio = new AnalisesDeMilhoDTO
    {
      Itens = new List<AnalisesDeMilhoDTO.Item>()
    };

    public AnalisesDeMilhoDTO ListaAnalises(FiltroDeAnalisesDeMilhoDTO filtro)
    {
      relatorio.Itens = recuperaItens(filtro).ToList();

      relatorio.Normaliza();

      return relatorio;
    }
  }
}
