/*
 * Business object for one pallet of a production order: scan date, three nullable later dates, and
 * the boxes it holds in CaixasDetalhadas. IPalletDaProducaoPackingRepository reads pallets and
 * boxes through separate queries, QueryPalletsDaProducao and QueryCaixas.
 */
using System;
using System.Collections.Generic;

namespace Domain.Packing
{
    public class PalletDaProducaoPackingBO : BaseBO
    {
        public int Id { get; set; }
        public int IdOrdemDeProducao { get; set; }
        public int? IdExpedicao { get; set; }
        public int NumeroDoPallet { get; set; }
        /// <summary>
        /// A count held apart from CaixasDetalhadas; nothing here keeps it equal to
        /// CaixasDetalhadas.Count.
        /// </summary>
        public int Caixas { get; set; }
        public decimal Volume { get; set; }
        public int IdFichaTecnica { get; set; }
        public int IdPackingHouse { get; set; }
        public DateTime DataDaBipagem { get; set; }
        public DateTime? DataDaExpedicao { get; set; }
        public DateTime? DataDaConfirmacao { get; set; }
        public DateTime? DataDaEmissaoDeNota { get; set; }
        public byte[] TimeStamp { get; set; }

        /// <summary>
        /// The boxes that saving the pallet writes.
        /// </summary>
        public List<CaixaPackingBO> CaixasDetalhadas { get; set; } = new List<CaixaPackingBO>();

        /// <summary>
        /// Nested box record mirroring CaixaPackingEntity; IdPalletDaProducao carries the owning
        /// pallet's Id.
        /// </summary>
        public class CaixaPackingBO : BaseBO
        {
            public int Id { get; set; }
            public int IdEmbaladeira { get; set; }
            public int IdPalletDaProducao { get; set; }
            public byte[] TimeStamp { get; set; }
        }
    }
}
