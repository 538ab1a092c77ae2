/*
 * LinqToDB mapping of FornecedorDeMapaDeCotacao: a supplier's place in a MapaDeCotacoes through
 * IdMapa, with a contact name and a Sequencia; setters go through EntityBase.Altera.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "FornecedorDeMapaDeCotacao")]
    public class FornecedorDeMapaDeCotacaoEntity : EntityBase
    {
        private int id;
        private int idFornecedor;
        private int idMapa;
        private string nomeDoContato;
        private int sequencia;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public int IdFornecedor { get => idFornecedor; set => Altera(ref idFornecedor, value); }
        [Column] public int IdMapa { get => idMapa; set => Altera(ref idMapa, value); }
        [Column] public string NomeDoContato { get => nomeDoContato; set => Altera(ref nomeDoContato, value); }
        /// <summary>
        /// A plain int; nothing here enforces uniqueness or a gapless order within one IdMapa.
        /// </summary>
        [Column] public int Sequencia { get => sequencia; set => Altera(ref sequencia, value); }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
