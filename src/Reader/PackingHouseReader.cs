/*
 * Reads packing houses. It projects the entity table to DTOs in one query, which backs a listing
 * sorted by name and a lookup by id.
 */
using DataAccess.Context;
using DataAccess.Entity;
using DataTransfer.DTO;
using Domain.interfaces;
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Reader
{
    public class PackingHouseReader : BasicReader
    {
        /// <summary>
        /// The projection copies the Ativa flag but does not filter on it, so inactive houses are
        /// included.
        /// </summary>
        public IQueryable<PackingHouseDTO> QueryPackingHouses =>
            from packing in Db.GetTable<PackingHouseEntity>()
            select new PackingHouseDTO
            {
                Id = packing.Id,
                Nome = packing.Nome,
                IdEmpresa = packing.IdEmpresa,
                IdUnidadeDeNegocio = packing.IdUnidadeDeNegocio,
                Ativa = packing.Ativa,
                InscricaoEstadual = packing.InscricaoEstadual,
                IdInscricaoEstadual = packing.IdInscricaoEstadual,
                IdLocalDeArmazenagem = packing.IdLocalDeArmazenagem,
                Sigla = packing.Sigla,
                TimeStamp = packing.TimeStamp
            };

        /// <summary>
        /// Sorts by Nome in the query before loading, so a house named "A" comes before one named
        /// "B"; inactive houses are listed too.
        /// </summary>
        public List<PackingHouseDTO> ListaPackingHouses() => QueryPackingHouses.OrderBy(packing => packing.Nome).ToList();

        /// <summary>
        /// Gives null when no house has that id.
        /// </summary>
        public PackingHouseDTO ConsultaPacking(int idPacking) => QueryPackingHouses.Where(packing => packing.Id == idPacking).FirstOrDefault();
    }
}
