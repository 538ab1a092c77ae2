/*
 * LinqToDB mapping of Cotacao rows under a MapaDeCotacoes through IdMapa, each a Quantidade in a
 * unit of measure with Discriminacao text. Every setter goes through EntityBase.Altera, so
 * assigning a field its current value raises no PropertyChanged.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Cotacao")]
    public class CotacaoEntity : EntityBase
    {
        private int id;
        private string discriminacao;
        private int? idItemDeEstoque;
        private int? idItemDeRequisicao;
        private int idMapa;
        private int idUnidadeDeMedida;
        private decimal quantidade;
        private byte[] timeStamp;

        [Column(IsPrimaryKey = true)] public int Id { get => id; set => Altera(ref id, value); }
        [Column] public string Discriminacao { get => discriminacao; set => Altera(ref discriminacao, value); }
        /// <summary>
        /// Both item links are nullable, so a row may have neither set and carry only its
        /// Discriminacao.
        /// </summary>
        [Column] public int? IdItemDeEstoque { get => idItemDeEstoque; set => Altera(ref idItemDeEstoque, value); }
        [Column] public int? IdItemDeRequisicao { get => idItemDeRequisicao; set => Altera(ref idItemDeRequisicao, value); }
        [Column] public int IdMapa { get => idMapa; set => Altera(ref idMapa, value); }
        [Column] public int IdUnidadeDeMedida { get => idUnidadeDeMedida; set => Altera(ref idUnidadeDeMedida, value); }
        [Column] public decimal Quantidade { get => quantidade; set => Altera(ref quantidade, value); }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get => timeStamp; set => Altera(ref timeStamp, value); }
    }
}
