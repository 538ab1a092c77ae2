/*
 * Each public method replaces Itens on a single report object kept by the reader, using a
 * different query each time: recuperaItens with a filter, or recuperaItensSemVinculo or
 * recuperaItensDeExpedicaoSemVinculo with a crop id. It then calls Normaliza and returns that same
 * object.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Context;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
	public partial class ClassificacoesDeProdutosReader : BasicReader
	{
		#region Signletons

		private readonly Repositorio repositorio = new Repositorio();
		/// <summary>
		/// All three methods return this one instance, so each call on the same reader overwrites
		/// the results of the previous one.
		/// </summary>
		private readonly ClassificacoesDeProdutosDTO relatorio = new ClassificacoesDeProdutosDTO
			{
				Itens = new List<ClassificacoesDeProdutosDTO.Item>()
			};

		#endregion

		public ClassificacoesDeProdutosDTO ListaClassificacoes(FiltroDeClassificacoesDeProdutosDTO filtro)
		{
			relatorio.Itens = recuperaItens(filtro).ToList();

			relatorio.Normaliza();

			return relatorio;
		}

		public ClassificacoesDeProdutosDTO ListaClassificacoesSemVinculo(int idCultura)
		{
			relatorio.Itens = recuperaItensSemVinculo(idCultura).ToList();

			relatorio.Normaliza();

			return relatorio;
		}

		public ClassificacoesDeProdutosDTO ListaClassificacoesDeExpedicaoSemVinculo(int idCultura)
		{
			relatorio.Itens = recuperaItensDeExpedicaoSemVinculo(idCultura).ToList();

			relatorio.Normaliza();

			return relatorio;
		}
	}
}
