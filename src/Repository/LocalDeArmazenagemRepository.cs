/*
 * Returns the ids of storage locations flagged Permitido, unordered, as a materialized list.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;

namespace DataAccess.Repository
{
    public class LocalDeArmazenagemRepository : RepositoryBase
    {
        public List<int> ListaIdsDosLocaisPermitidos() =>
            Db.GetTable<LocalDeArmazenagemEntity>().Where(l => l.Permitido).Select(l => l.Id).ToList();
    }
}
