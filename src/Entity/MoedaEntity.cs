/*
 * LinqToDB mapping of Moeda rows: an Id and the Simbolo that MoedaBO carries.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Moeda")]
    public class MoedaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Simbolo { get; set; }
    }
}
