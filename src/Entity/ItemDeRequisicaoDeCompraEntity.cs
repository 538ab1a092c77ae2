/*
 * LinqToDB mapping of ItemDeRequisicaoDeCompra: requested, approved and received quantities as
 * three independent decimals, none bounded by another here.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeRequisicaoDeCompra")]
    public class ItemDeRequisicaoDeCompraEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdRequisicaoDeCompra { get; set; }
        [Column] public decimal Quantidade { get; set; }
        [Column] public decimal QuantidadeAprovada { get; set; }
        [Column] public decimal QuantidadeRecebida { get; set; }
    }
}
