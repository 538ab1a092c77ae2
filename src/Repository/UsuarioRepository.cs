/*
 * Lists every user's id and name, sorted by name, read through the shared context.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using Domain;

namespace DataAccess.Repository
{
    public class UsuarioRepository : RepositoryBase
    {
        public List<UsuarioBO> ListaUsuarios() =>
            (from usuario in Db.GetTable<UsuarioEntity>()
             orderby usuario.Nome
             select new UsuarioBO { Id = usuario.Id, Nome = usuario.Nome }).ToList();
    }
}
