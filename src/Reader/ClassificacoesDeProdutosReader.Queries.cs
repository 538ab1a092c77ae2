/*
 * Builds the classification list queries. One is filtered; two others return a crop's
 * classifications that no sales invoice names, and one of these is narrowed to the type
 * "Expedição". Every path ends in itens, which orders and projects the rows, so all the lists
 * share one order and one shape.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
	public partial class ClassificacoesDeProdutosReader
	{
		#region Queries

		/// <summary>
		/// The classifications the filter selects (both dates inclusive).
		/// </summary>
		private IQueryable<ClassificacoesDeProdutosDTO.Item> recuperaItens(FiltroDeClassificacoesDeProdutosDTO filtro)
		{
			// A null filter field adds no condition, so an empty filter lists every classification
			// of every crop.
			var classificacoes = Db.GetTable<ClassificacaoDeProdutoEntity>().AsQueryable();
			if (filtro.IdCultura != null)
				classificacoes = classificacoes.Where(c => c.IdCultura == filtro.IdCultura);
			if (filtro.Tipo != null)
				classificacoes = classificacoes.Where(c => c.Tipo == filtro.Tipo);
			if (filtro.DataInicial != null)
				classificacoes = classificacoes.Where(c => c.Data >= filtro.DataInicial);
			if (filtro.DataFinal != null)
				classificacoes = classificacoes.Where(c => c.Data <= filtro.DataFinal);

			return itens(classificacoes);
		}

		private IQueryable<ClassificacoesDeProdutosDTO.Item> recuperaItensSemVinculo(int idCultura)
		{
			return itens(semVinculo(idCultura));
		}

		private IQueryable<ClassificacoesDeProdutosDTO.Item> recuperaItensDeExpedicaoSemVinculo(int idCultura)
		{
			// The type condition is added on top of the deferred invoice check, so both run in a
			// single database query.
			return itens(semVinculo(idCultura).Where(c => c.Tipo == "Expedição"));
		}

		/// <summary>
		/// The crop's classifications that no sales invoice names.
		/// </summary>
		private IQueryable<ClassificacaoDeProdutoEntity> semVinculo(int idCultura)
		{
			// The invoice check runs in the database as a correlated subquery per classification.
			// A classification that any invoice names is left out, whatever that invoice's other
			// fields hold.
			return from c in Db.GetTable<ClassificacaoDeProdutoEntity>()
			       where c.IdCultura == idCultura
			             && !Db.GetTable<NotaFiscalDeSaidaEntity>().Any(n => n.IdClassificacaoDeProduto == c.Id)
			       select c;
		}

		/// <summary>
		/// By date, then id.
		/// </summary>
		private static IQueryable<ClassificacoesDeProdutosDTO.Item> itens(IQueryable<ClassificacaoDeProdutoEntity> classificacoes)
		{
			// Id breaks ties between classifications with the same date, so rows sharing a date
			// keep one order from read to read.
			return from c in classificacoes
			       orderby c.Data, c.Id
			       select new ClassificacoesDeProdutosDTO.Item { Id = c.Id, Data = c.Data, Tipo = c.Tipo };
		}

		#endregion
	}
}
