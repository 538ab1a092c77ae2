/*
 * LinqToDB mapping of Municipio: Nome, CodigoIBGE kept as text, and the IdEstado it belongs to.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Municipio")]
    public class MunicipioEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public string CodigoIBGE { get; set; }
        [Column] public int IdEstado { get; set; }
    }
}
