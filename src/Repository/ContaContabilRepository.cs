/*
 * Loads the entire chart of accounts as business objects ordered by classification. Each one
 * carries its parent id, grade, codes, name, nature, income-statement group and EBITDA flag. The
 * list is materialized at once, so callers work on it in memory.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using Domain.ContabilidadeGerencial;

namespace DataAccess.Repository
{
    public class ContaContabilRepository : RepositoryBase
    {
        /// <summary>
        /// The whole chart of accounts, by classification.
        /// </summary>
        public List<ContaContabilBO> ListaContas() =>
            (from conta in Db.GetTable<ContaContabilEntity>()
             orderby conta.Classificacao
             select new ContaContabilBO
             {
                 // No tree is built here; the list stays flat, and each account carries only its
                 // parent's id.
                 Id = conta.Id,
                 IdContaMae = conta.IdContaMae,
                 Grau = conta.Grau,
                 Classificacao = conta.Classificacao,
                 CodigoReduzido = conta.CodigoReduzido,
                 Nome = conta.Nome,
                 Natureza = conta.Natureza,
                 GrupoDoDRE = conta.GrupoDoDRE,
                 IsEbitda = conta.IsEbitda
             }).ToList();
    }
}
