using System;
using System.Linq;
using DataAccess.Entity;
using Domain.Racoes;

namespace DataAccess.Repository
{
    public class PlanoDiarioDeProducaoDeRacoesRepository : RepositoryBase
    {
        /// <summary>
        /// The plan of the day of the given date; null when there is none.
        /// </summary>
        public PlanoDiarioDeProducaoDeRacoesBO ConsultaPlano(DateTime data) =>
            (from plano in Db.GetTable<PlanoDiarioDeProducaoDeRacoesEntity>()
             where plano.Data == data.Date
             select new PlanoDiarioDeProducaoDeRacoesBO { Id = plano.Id, IdWorkflow = plano.IdWorkflow }).FirstOrDefault();
    }
}
