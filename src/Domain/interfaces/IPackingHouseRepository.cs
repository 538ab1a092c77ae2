/*
 * Read-only repository contract for PackingHouseBO: a query and a lookup by id.
 */
using System.Linq;
using Domain.Packing;

namespace Domain.interfaces
{
    public interface IPackingHouseRepository
    {
        IQueryable<PackingHouseBO> QueryPacking { get; }
        PackingHouseBO ConsultaPackingHouse(int idPacking);
    }
}
