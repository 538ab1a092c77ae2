/*
 * Maps a system parameter: a string value keyed by its name.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ParametroDeSistema")]
    public class ParametroDeSistemaEntity
    {
        [Column(IsPrimaryKey = true)] public string Nome { get; set; }
        [Column] public string Valor { get; set; }
    }
}
