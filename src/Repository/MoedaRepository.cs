using System.Linq;
using DataAccess.Entity;
using Domain.Financeiro;

namespace DataAccess.Repository
{
    public class MoedaRepository : RepositoryBase
    {
        /// <summary>
        /// Null when no currency has the id.
        /// </summary>
        public MoedaBO ConsultaMoeda(int idMoeda) =>
            (from moeda in Db.GetTable<MoedaEntity>()
             where moeda.Id == idMoeda
             select new MoedaBO { Simbolo = moeda.Simbolo }).FirstOrDefault();
    }
}
