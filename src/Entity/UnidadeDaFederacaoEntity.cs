/*
 * Maps a federative unit row: an id and its abbreviation, Sigla.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "UnidadeDaFederacao")]
    public class UnidadeDaFederacaoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Sigla { get; set; }
    }
}
