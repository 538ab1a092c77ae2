/*
 * Maps a business unit: an id and a name, which UnidadeDeNegocioReader lists.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "UnidadeDeNegocio")]
    public class UnidadeDeNegocioEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
    }
}
