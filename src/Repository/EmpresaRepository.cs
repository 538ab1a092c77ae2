/*
 * Lists companies from one shared projection in three forms: all companies by name, the ids of the
 * permitted ones, or the permitted companies among given ids, by name.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using Domain.ContabilidadeGerencial;

namespace DataAccess.Repository
{
    public class EmpresaRepository : RepositoryBase
    {
        /// <summary>
        /// This projection is private and not materialized, so each public method adds its own
        /// Where and OrderBy before ToList sends a single query.
        /// </summary>
        private IQueryable<EmpresaBO> QueryEmpresas =>
            from empresa in Db.GetTable<EmpresaEntity>()
            select new EmpresaBO { Id = empresa.Id, Nome = empresa.Nome, Permitida = empresa.Permitida };

        public List<EmpresaBO> ListaEmpresas() => QueryEmpresas.OrderBy(e => e.Nome).ToList();

        /// <summary>
        /// Ids come back unordered.
        /// </summary>
        public List<int> ListaIdsDasEmpresasPermitidas() => QueryEmpresas.Where(e => e.Permitida).Select(e => e.Id).ToList();

        /// <summary>
        /// The permitted companies among the given ids.
        /// </summary>
        public List<EmpresaBO> ListaEmpresasPermitidas(IEnumerable<int> idsEmpresas) =>
            QueryEmpresas.Where(e => e.Permitida && idsEmpresas.Contains(e.Id)).OrderBy(e => e.Nome).ToList();
    }
}
