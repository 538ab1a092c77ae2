using System;
using DataAccess.Context;

namespace DataAccess.Repository
{
    public abstract class RepositoryBase
    {
        /// <summary>
        /// The context shared by every reader and repository of this thread.
        /// </summary>
        public ErpDataContext Db => ErpDataContext.Compartilhado;

        protected IdProvider IdProvider => Db.IdProvider;

        /// <summary>
        /// Copies the business object's TimeStamp bytes into the entity's own array; does nothing
        /// when either is null.
        /// </summary>
        protected void Copia(byte[] origem, byte[] destino)
        {
            if (origem == null || destino == null) return;
            Array.Copy(origem, destino, Math.Min(origem.Length, destino.Length));
        }
    }
}
