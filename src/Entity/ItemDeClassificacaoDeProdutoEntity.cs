/*
 * LinqToDB mapping of ItemDeClassificacaoDeProduto: one variable's Leitura under IdClassificacao,
 * with base quantity, discount quantity, discount percentage and an IsDescontoFixado flag.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeClassificacaoDeProduto")]
    public class ItemDeClassificacaoDeProdutoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdClassificacao { get; set; }
        [Column] public int IdVariavel { get; set; }
        [Column] public bool IsDescontoFixado { get; set; }
        [Column] public decimal Leitura { get; set; }
        [Column] public decimal PercentagemDesconto { get; set; }
        [Column] public decimal QuantidadeBase { get; set; }
        [Column] public decimal QuantidadeDesconto { get; set; }
    }
}
