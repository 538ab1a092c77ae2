/*
 * Maps a unit of measure: an id and its abbreviation, which quotations reference.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "UnidadeDeMedida")]
    public class UnidadeDeMedidaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Abreviatura { get; set; }
    }
}
