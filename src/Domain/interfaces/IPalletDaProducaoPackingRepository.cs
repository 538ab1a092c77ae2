/*
 * Repository contract for pallets and their nested boxes, with separate queries for each, id
 * generation for new boxes, and save and delete operations.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Packing;

namespace Domain.interfaces
{
    public interface IPalletDaProducaoPackingRepository
    {
        IQueryable<PalletDaProducaoPackingBO> QueryPalletsDaProducao { get; }
        IQueryable<PalletDaProducaoPackingBO.CaixaPackingBO> QueryCaixas { get; }
        PalletDaProducaoPackingBO ConsultaPalletDaProducao(int idPallet);
        List<int> GeraIdsDeNovasCaixas(int numeroDeIds);
        void SalvaPalletDaProducao(PalletDaProducaoPackingBO pallet);
        void ExcluiCaixasDoPallet(int idPallet);
        /// <summary>
        /// Declared apart from SalvaPalletDaProducao; C# treats the different casing as distinct
        /// members, so implementers must supply both.
        /// </summary>
        void salvaPalletDaProducao(PalletDaProducaoPackingBO pallet);
        void salvaCaixas(PalletDaProducaoPackingBO pallet);
    }
}
