using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    /// <summary>
    /// An order of a daily feed production plan: Quantidade kg of the feed of formula IdFormula.
    /// </summary>
    [Table(Name = "PedidoDeRacao")]
    public class PedidoDeRacaoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdPlano { get; set; }
        [Column] public int IdFormula { get; set; }
        [Column] public decimal Quantidade { get; set; }
    }
}
