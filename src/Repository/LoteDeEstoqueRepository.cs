using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;

namespace DataAccess.Repository
{
    public class LoteDeEstoqueRepository : RepositoryBase
    {
        /// <summary>
        /// The lots of the given stock items.
        /// </summary>
        public List<LoteDeEstoqueEntity> ListaLotes(IEnumerable<int> idsItens) =>
            Db.GetTable<LoteDeEstoqueEntity>().Where(l => idsItens.Contains(l.IdItemDeEstoque)).ToList();
    }
}
