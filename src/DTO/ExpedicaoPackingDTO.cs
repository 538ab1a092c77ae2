/*
 * A packing shipment and its pallets. A pallet's IdExpedicao is nullable, so a pallet can carry no
 * shipment.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class ExpedicaoPackingDTO
    {
        public int Id { get; set; }
        public List<PalletDTO> Pallets { get; set; }

        public class PalletDTO
        {
            public int Id { get; set; }
            public int? IdExpedicao { get; set; }
            public int NumeroDoPallet { get; set; }
        }
    }
}
