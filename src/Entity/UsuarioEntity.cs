/*
 * Maps a user: an id and a name, the id that a requisition's IdUsuario holds.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Usuario")]
    public class UsuarioEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
    }
}
