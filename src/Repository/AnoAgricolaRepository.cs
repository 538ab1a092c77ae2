using System.Linq;
using DataAccess.Entity;
using Domain;

namespace DataAccess.Repository
{
    public class AnoAgricolaRepository : RepositoryBase
    {
        /// <summary>
        /// Null when no crop year has the id.
        /// </summary>
        public AnoAgricolaBO ConsultaAno(int idAnoAgricola) =>
            (from ano in Db.GetTable<AnoAgricolaEntity>()
             where ano.Id == idAnoAgricola
             select new AnoAgricolaBO { AnoFormatado = ano.AnoFormatado }).FirstOrDefault();
    }
}
