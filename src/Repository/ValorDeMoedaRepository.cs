using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using Domain.Financeiro;

namespace DataAccess.Repository
{
    /// <summary>
    /// Looks rates up in a pool: the rates of one currency over a period, read once.
    /// </summary>
    public class ValorDeMoedaRepository : RepositoryBase
    {
        private List<ValorDeMoedaBO> pool = new List<ValorDeMoedaBO>();

        /// <summary>
        /// Loads the currency's rates from the first to the last day, both included.
        /// </summary>
        public void CriaPool(int idMoeda, DateTime dataInicial, DateTime dataFinal)
        {
            pool = (from valor in Db.GetTable<ValorDeMoedaEntity>()
                    where valor.IdMoeda == idMoeda && valor.Data >= dataInicial.Date && valor.Data <= dataFinal.Date
                    select new ValorDeMoedaBO { Data = valor.Data, ValorCompra = valor.ValorCompra }).ToList();
        }

        /// <summary>
        /// The rate of the day or of the latest day up to the given number of days before it;
        /// null when the pool has none.
        /// </summary>
        public ValorDeMoedaBO ConsultaValorUsandoPool(DateTime data, int dias) =>
            pool.Where(v => v.Data <= data && v.Data >= data.AddDays(-dias)).OrderByDescending(v => v.Data).FirstOrDefault();

        /// <summary>
        /// The latest rate of the pool; null when the pool is empty.
        /// </summary>
        public ValorDeMoedaBO ConsultaValorMaisRecenteUsandoPool() => pool.OrderByDescending(v => v.Data).FirstOrDefault();
    }
}
