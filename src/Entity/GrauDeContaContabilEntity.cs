/*
 * LinqToDB mapping of GrauDeContaContabil rows, each an Id with an int Grau.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "GrauDeContaContabil")]
    public class GrauDeContaContabilEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int Grau { get; set; }
    }
}
