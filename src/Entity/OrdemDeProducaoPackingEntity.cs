/*
 * LinqToDB mapping of OrdemDeProducaoPacking: an Id and three independent, nullable IdFichaTecnica
 * slots.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "OrdemDeProducaoPacking")]
    public class OrdemDeProducaoPackingEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int? IdFichaTecnica1 { get; set; }
        [Column] public int? IdFichaTecnica2 { get; set; }
        [Column] public int? IdFichaTecnica3 { get; set; }
    }
}
