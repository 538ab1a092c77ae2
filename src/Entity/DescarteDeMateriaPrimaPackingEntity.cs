/*
 * LinqToDB mapping of DescarteDeMateriaPrimaPacking, the stored form of
 * DescarteDeMateriaPrimaPackingBO. Every setter calls EntityBase.Altera with a ref to its backing
 * field, which returns on equal values and otherwise stores the value and raises PropertyChanged
 * with the property name.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "DescarteDeMateriaPrimaPacking")]
    public class DescarteDeMateriaPrimaPackingEntity : EntityBase
    {
        private int id;
        private int idOrdemDeProducao;
        private decimal descartePreLimpeza;
        private decimal descarteDeColheita;
        private decimal descarteDeEmbalamento;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdOrdemDeProducao { get => idOrdemDeProducao; set => Altera(ref idOrdemDeProducao, value); }
        /// <summary>
        /// Decimal equality ignores scale, so assigning 1.50m over 1.5m raises nothing and the
        /// field keeps 1.5m.
        /// </summary>
        [Column] public decimal DescartePreLimpeza { get => descartePreLimpeza; set => Altera(ref descartePreLimpeza, value); }
        [Column] public decimal DescarteDeColheita { get => descarteDeColheita; set => Altera(ref descarteDeColheita, value); }
        [Column] public decimal DescarteDeEmbalamento { get => descarteDeEmbalamento; set => Altera(ref descarteDeEmbalamento, value); }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
