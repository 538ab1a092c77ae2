/*
 * Maps one supplier's price for a quotation, with quantity, discount, freight, ICMS, IPI, other
 * expenses, insurance and a unit value. As on the pallet entity, every setter passes its backing
 * field by reference to the base class's Altera, and TimeStamp is left out of inserts and updates.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "PrecoDeCotacao")]
    public class PrecoDeCotacaoEntity : EntityBase
    {
        private int id;
        private int idCotacao;
        private int idFornecedor;
        private decimal preco;
        private decimal quantidade;
        private decimal desconto;
        private decimal frete;
        private decimal icms;
        private decimal ipi;
        private decimal outrasDespesas;
        private decimal seguro;
        private decimal valorUnitario;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdCotacao { get => idCotacao; set => Altera(ref idCotacao, value); }
        [Column] public int IdFornecedor { get => idFornecedor; set => Altera(ref idFornecedor, value); }
        [Column] public decimal Preco { get => preco; set => Altera(ref preco, value); }
        [Column] public decimal Quantidade { get => quantidade; set => Altera(ref quantidade, value); }
        [Column] public decimal Desconto { get => desconto; set => Altera(ref desconto, value); }
        [Column] public decimal Frete { get => frete; set => Altera(ref frete, value); }
        [Column] public decimal Icms { get => icms; set => Altera(ref icms, value); }
        [Column] public decimal Ipi { get => ipi; set => Altera(ref ipi, value); }
        [Column] public decimal OutrasDespesas { get => outrasDespesas; set => Altera(ref outrasDespesas, value); }
        [Column] public decimal Seguro { get => seguro; set => Altera(ref seguro, value); }
        /// <summary>
        /// Stored as given: nothing here computes it from Preco, Quantidade or the charges, so it
        /// changes only when it is assigned.
        /// </summary>
        [Column] public decimal ValorUnitario { get => valorUnitario; set => Altera(ref valorUnitario, value); }
        /// <summary>
        /// LinqToDB never writes this column on insert or update; only reads from the database fill
        /// it.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
