/*
 * Reads raw-material entry records. It projects the entity table to DTOs in one query, which both
 * the full listing and the lookup by entry id use.
 */
using DataAccess.Context;
using DataAccess.Entity;
using DataTransfer.DTO;
using Domain.interfaces;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Reader
{
    public class EntradaDeMateriaPrimaPackingReader : BasicReader
    {
        /// <summary>
        /// Deferred query: nothing runs until a caller enumerates it, so added filters become part
        /// of the database query.
        /// </summary>
        public IQueryable<EntradaDeMateriaPrimaPackingDTO> QueryEntradas =>
            from entrada in Db.GetTable<EntradaDeMateriaPrimaPackingEntity>()
            select new EntradaDeMateriaPrimaPackingDTO
            {
                Id = entrada.Id,
                IdOrdemDeProducao = entrada.IdOrdemDeProducao,
                NumeroDeContentores = entrada.NumeroDeContentores,
                PesoMedioPorContentor = entrada.PesoMedioPorContentor,
                PesoLiquidoTotal = entrada.PesoLiquidoTotal,
                DataDeLancamento = entrada.DataDeLancamento,
                TimeStamp = entrada.TimeStamp
            };

        /// <summary>
        /// Returns every entry, with no filter or ordering, so row order is whatever the database
        /// gives.
        /// </summary>
        public List<EntradaDeMateriaPrimaPackingDTO> ListaEntradas() => QueryEntradas.ToList();

        /// <summary>
        /// Filters on the entry's own Id, not the order id, and gives null when no row matches.
        /// </summary>
        public EntradaDeMateriaPrimaPackingDTO ConsultaEntrada(int idEntrada) => QueryEntradas.Where(entrada => entrada.Id == idEntrada).FirstOrDefault();
    }
}
