/*
 * LinqToDB mapping of Cliente rows: Id and Nome, matching ClienteBO field for field.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Cliente")]
    public class ClienteEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
    }
}
