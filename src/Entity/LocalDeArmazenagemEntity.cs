/*
 * LinqToDB mapping of LocalDeArmazenagem holding only an Id and a Permitido flag.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "LocalDeArmazenagem")]
    public class LocalDeArmazenagemEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public bool Permitido { get; set; }
    }
}
