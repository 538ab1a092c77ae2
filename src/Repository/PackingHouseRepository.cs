/*
 * Reads packing-house records by projecting each stored row into a PackingHouseBO and looking one
 * up by id. The class has no write methods.
 */
using DataAccess.Entity;
using Domain.interfaces;
using Domain.Packing;
using System.Linq;

namespace DataAccess.Repository
{
    public class PackingHouseRepository : RepositoryBase, IPackingHouseRepository
    {
        /// <summary>
        /// Deferred, so each use builds a new query that callers can filter further before it runs.
        /// </summary>
        public IQueryable<PackingHouseBO> QueryPacking =>
            from packing in Db.GetTable<PackingHouseEntity>()
            select new PackingHouseBO
            {
                Id                  = packing.Id,
                Nome                = packing.Nome,
                IdEmpresa           = packing.IdEmpresa,
                IdUnidadeDeNegocio  = packing.IdUnidadeDeNegocio,
                Ativa               = packing.Ativa,
                InscricaoEstadual   = packing.InscricaoEstadual,
                IdInscricaoEstadual = packing.IdInscricaoEstadual,
                IdLocalDeArmazenagem = packing.IdLocalDeArmazenagem,
                Sigla               = packing.Sigla,
                TimeStamp           = packing.TimeStamp
            };

        /// <summary>
        /// Returns null when no packing house has that id.
        /// </summary>
        public PackingHouseBO ConsultaPackingHouse(int idPacking) =>
            QueryPacking.Where(p => p.Id == idPacking).FirstOrDefault();
    }
}
