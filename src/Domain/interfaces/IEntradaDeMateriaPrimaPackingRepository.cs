/*
 * Repository contract for EntradaDeMateriaPrimaPackingBO: a composable query, full and by-id
 * lists, single lookup, save, and delete of one or many.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Packing;

namespace Domain.interfaces
{
    public interface IEntradaDeMateriaPrimaPackingRepository
    {
        /// <summary>
        /// Unlike the List-returning methods, this IQueryable can take further filters before it is
        /// enumerated.
        /// </summary>
        IQueryable<EntradaDeMateriaPrimaPackingBO> QueryEntradas { get; }
        List<EntradaDeMateriaPrimaPackingBO> ListaEntradas();
        List<EntradaDeMateriaPrimaPackingBO> ListaEntradas(IEnumerable<int> idsEntradas);
        EntradaDeMateriaPrimaPackingBO ConsultaEntrada(int idEntrada);
        void SalvaEntrada(EntradaDeMateriaPrimaPackingBO entrada);
        void ExcluiEntradas(IEnumerable<int> idsEntradas);
        void ExcluiEntrada(int idEntrada);
    }
}
