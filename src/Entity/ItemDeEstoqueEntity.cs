/*
 * LinqToDB mapping of ItemDeEstoque rows: an Id, a Nome and an IdUnidade reference.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeEstoque")]
    public class ItemDeEstoqueEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public int IdUnidade { get; set; }
    }
}
