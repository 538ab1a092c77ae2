/*
 * LinqToDB mapping of ExpedicaoPacking holding only its Id key.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ExpedicaoPacking")]
    public class ExpedicaoPackingEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
    }
}
