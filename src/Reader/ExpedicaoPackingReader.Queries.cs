/*
 * Exposes two unfiltered queries: shipments reduced to their id, and pallets with their shipment
 * id and pallet number. IdExpedicao stays nullable in the DTO, so pallets with no shipment are
 * kept. The class derives from RepositoryBase.
 */
using System.Linq;
using DataTransfer.DTO;
using DataAccess.Repository;
using DataAccess.Entity;

namespace DataAccess.Reader
{
    public partial class ExpedicaoPackingReader : RepositoryBase
    {
        public IQueryable<ExpedicaoPackingDTO> QueryExpedicoes =>
            Db.GetTable<ExpedicaoPackingEntity>()
            .Select(expedicao => new ExpedicaoPackingDTO
            {
                Id = expedicao.Id
            });

        public IQueryable<ExpedicaoPackingDTO.PalletDTO> QueryPallets =>
            Db.GetTable<PalletDaProducaoPackingEntity>()
            .Select(pallet => new ExpedicaoPackingDTO.PalletDTO
            {
                Id = pallet.Id,
                IdExpedicao = pallet.IdExpedicao,
                NumeroDoPallet = pallet.NumeroDoPallet
            });
    }
}
