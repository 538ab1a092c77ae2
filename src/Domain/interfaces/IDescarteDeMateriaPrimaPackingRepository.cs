/*
 * Repository contract for DescarteDeMateriaPrimaPackingBO: a composable query, a lookup by id and
 * a save, with no delete.
 */
using System.Linq;
using Domain.Packing;

namespace Domain.interfaces
{
    public interface IDescarteDeMateriaPrimaPackingRepository
    {
        IQueryable<DescarteDeMateriaPrimaPackingBO> QueryDescartes { get; }
        DescarteDeMateriaPrimaPackingBO ConsultaDescarte(int idDescarte);
        void SalvaDescarte(DescarteDeMateriaPrimaPackingBO descarte);
    }
}
