/*
 * Maps one pallet of packing production: its production order, box count, volume, technical sheet,
 * packing house and scan date, plus a shipment id and shipment, confirmation and invoice-issue
 * dates that may each be null. Every setter hands its backing field by reference to the base
 * class's Altera instead of assigning it directly.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "PalletDaProducaoPacking")]
    public class PalletDaProducaoPackingEntity : EntityBase
    {
        private int id;
        private int idOrdemDeProducao;
        /// <summary>
        /// Nullable, unlike the other ids here; ExpedicaoPackingReader.QueryPallets copies it as
        /// is.
        /// </summary>
        private int? idExpedicao;
        private int numeroDoPallet;
        private int numeroDeCaixas;
        private decimal volume;
        private int idFichaTecnica;
        private int idPackingHouse;
        private DateTime dataDaBipagem;
        private DateTime? dataDaExpedicao;
        private DateTime? dataDaConfirmacao;
        private DateTime? dataDaEmissaoDeNota;
        private byte[] timeStamp;

        /// <summary>
        /// Assigning a backing field directly skips the Altera call that every setter makes.
        /// </summary>
        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdOrdemDeProducao { get => idOrdemDeProducao; set => Altera(ref idOrdemDeProducao, value); }
        [Column] public int? IdExpedicao { get => idExpedicao; set => Altera(ref idExpedicao, value); }
        [Column] public int NumeroDoPallet { get => numeroDoPallet; set => Altera(ref numeroDoPallet, value); }
        [Column] public int NumeroDeCaixas { get => numeroDeCaixas; set => Altera(ref numeroDeCaixas, value); }
        [Column] public decimal Volume { get => volume; set => Altera(ref volume, value); }
        [Column] public int IdFichaTecnica { get => idFichaTecnica; set => Altera(ref idFichaTecnica, value); }
        [Column] public int IdPackingHouse { get => idPackingHouse; set => Altera(ref idPackingHouse, value); }
        [Column] public DateTime DataDaBipagem { get => dataDaBipagem; set => Altera(ref dataDaBipagem, value); }
        [Column] public DateTime? DataDaExpedicao { get => dataDaExpedicao; set => Altera(ref dataDaExpedicao, value); }
        [Column] public DateTime? DataDaConfirmacao { get => dataDaConfirmacao; set => Altera(ref dataDaConfirmacao, value); }
        [Column] public DateTime? DataDaEmissaoDeNota { get => dataDaEmissaoDeNota; set => Altera(ref dataDaEmissaoDeNota, value); }
        /// <summary>
        /// LinqToDB leaves this column out of every insert and update it writes, so its value comes
        /// from the database and only reads fill this property.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
