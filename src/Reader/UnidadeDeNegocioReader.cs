/*
 * Lists business-unit names for a set of ids through the thread-shared context that BasicReader
 * provides. LinqToDB sends the ids as an IN list. An empty set yields an empty list, and ids with
 * no matching unit are skipped without error. Only Nome is filled in each DTO.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
    public class UnidadeDeNegocioReader : BasicReader
    {
        /// <summary>
        /// The business units with the given ids, by name.
        /// </summary>
        public List<UnidadeDeNegocioDTO> ListaUnidades(IEnumerable<int> idsUnidades) =>
            (from unidade in Db.GetTable<UnidadeDeNegocioEntity>()
             where idsUnidades.Contains(unidade.Id)
             orderby unidade.Nome
             select new UnidadeDeNegocioDTO { Nome = unidade.Nome }).ToList();
    }
}
