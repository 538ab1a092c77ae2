/*
 * LinqToDB mapping of CaixaPacking rows, the stored form of
 * PalletDaProducaoPackingBO.CaixaPackingBO; each setter goes through EntityBase.Altera.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "CaixaPacking")]
    public class CaixaPackingEntity : EntityBase
    {
        private int id;
        private int idEmbaladeira;
        private int idPalletDaProducao;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdEmbaladeira { get => idEmbaladeira; set => Altera(ref idEmbaladeira, value); }
        [Column] public int IdPalletDaProducao { get => idPalletDaProducao; set => Altera(ref idPalletDaProducao, value); }
        /// <summary>
        /// Altera compares byte[] by reference, so a fresh array with equal bytes still raises
        /// PropertyChanged.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
