using System.Linq;
using DataAccess.Entity;
using Domain.Financeiro;

namespace DataAccess.Repository
{
    public class ClienteRepository : RepositoryBase
    {
        /// <summary>
        /// Returns null when no client has the id.
        /// </summary>
        public ClienteBO ConsultaCliente(int idCliente) =>
            Db.GetTable<ClienteEntity>().Where(c => c.Id == idCliente)
                .Select(c => new ClienteBO { Id = c.Id, Nome = c.Nome }).FirstOrDefault();
    }
}
