/*
 * Business object mirroring EntradaDeMateriaPrimaPackingEntity: one raw-material entry tied to a
 * production order.
 */
using System;

namespace Domain.Packing
{
    public class EntradaDeMateriaPrimaPackingBO : BaseBO
    {
        public int Id { get; set; }
        public int IdOrdemDeProducao { get; set; }
        public int NumeroDeContentores { get; set; }
        public decimal PesoMedioPorContentor { get; set; }
        /// <summary>
        /// Set on its own; nothing here derives it from NumeroDeContentores times
        /// PesoMedioPorContentor.
        /// </summary>
        public decimal PesoLiquidoTotal { get; set; }
        public DateTime DataDeLancamento { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
