/*
 * Projects every product classification to a DTO with its id, date and type, unfiltered and
 * unordered. The query runs only when a caller enumerates it.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
	public partial class ClassificacaoDeProdutoReader
	{
		#region Properties

		private IQueryable<ClassificacaoDeProdutoDTO> QueryClassificacoes
		{
			get
			{
				return (from classificacao in Db.GetTable<ClassificacaoDeProdutoEntity>()
					select new ClassificacaoDeProdutoDTO
						{
							Id = classificacao.Id,
							Data = classificacao.Data,
							Tipo = classificacao.Tipo
						}
				);
			}
		}

		#endregion
	}
}
