/*
 * Reads raw-material discard records for production orders. It maps the entity table to DTOs in
 * one query, which the lookup by order id then filters.
 */
using DataAccess.Context;
using DataAccess.Entity;
using DataTransfer.DTO;
using Domain.interfaces;
using MySql.Data.MySqlClient;
using System.Linq;

namespace DataAccess.Reader
{
    public class DescarteDeMateriaPrimaPackingReader : BasicReader
    {
        /// <summary>
        /// Each access builds a new deferred query, so filters added by callers run in the
        /// database.
        /// </summary>
        public IQueryable<DescarteDeMateriaPrimaPackingDTO> QueryDescarte =>
            from descarte in Db.GetTable<DescarteDeMateriaPrimaPackingEntity>()
            select new DescarteDeMateriaPrimaPackingDTO
            {
                Id = descarte.Id,
                IdOrdemDeProducao = descarte.IdOrdemDeProducao,
                DescartePreLimpeza = descarte.DescartePreLimpeza,
                DescarteDeColheita = descarte.DescarteDeColheita,
                DescarteDeEmbalamento = descarte.DescarteDeEmbalamento,
                TimeStamp = descarte.TimeStamp
            };

        /// <summary>
        /// Gives null when the order has no record. No ordering is applied, so if one order has
        /// several rows the database decides which comes first.
        /// </summary>
        public DescarteDeMateriaPrimaPackingDTO ConsultaDescarte(int idOrdem)
                => QueryDescarte.FirstOrDefault(d => d.IdOrdemDeProducao == idOrdem);

    }
}
