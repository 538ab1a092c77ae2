/*
 * LinqToDB mapping of AnoAgricola: an Id and its AnoFormatado text, the target of other tables'
 * IdAnoAgricola columns.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "AnoAgricola")]
    public class AnoAgricolaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string AnoFormatado { get; set; }
    }
}
