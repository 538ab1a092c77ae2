/*
 * LinqToDB mapping of EntradaDeMateriaPrimaPacking, the stored form of
 * EntradaDeMateriaPrimaPackingBO. Its setters go through EntityBase.Altera, so assigning a field
 * its current value raises nothing and only real differences reach PropertyChanged.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "EntradaDeMateriaPrimaPacking")]
    public class EntradaDeMateriaPrimaPackingEntity : EntityBase
    {
        private int id;
        private int idOrdemDeProducao;
        private int numeroDeContentores;
        private decimal pesoMedioPorContentor;
        private decimal pesoLiquidoTotal;
        private DateTime dataDeLancamento;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdOrdemDeProducao { get => idOrdemDeProducao; set => Altera(ref idOrdemDeProducao, value); }
        [Column] public int NumeroDeContentores { get => numeroDeContentores; set => Altera(ref numeroDeContentores, value); }
        [Column] public decimal PesoMedioPorContentor { get => pesoMedioPorContentor; set => Altera(ref pesoMedioPorContentor, value); }
        /// <summary>
        /// Stored as given, with no link here to NumeroDeContentores or PesoMedioPorContentor.
        /// </summary>
        [Column] public decimal PesoLiquidoTotal { get => pesoLiquidoTotal; set => Altera(ref pesoLiquidoTotal, value); }
        /// <summary>
        /// DateTime equality compares ticks, so changing only the time part of DataDeLancamento
        /// still counts as a change.
        /// </summary>
        [Column] public DateTime DataDeLancamento { get => dataDeLancamento; set => Altera(ref dataDeLancamento, value); }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
