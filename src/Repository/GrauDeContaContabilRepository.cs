using System.Linq;
using DataAccess.Entity;

namespace DataAccess.Repository
{
    public class GrauDeContaContabilRepository : RepositoryBase
    {
        /// <summary>
        /// The grade of the analytic accounts: the highest of the chart.
        /// </summary>
        public int ConsultaMaiorGrau() => Db.GetTable<GrauDeContaContabilEntity>().Max(g => g.Grau);
    }
}
