using DataAccess.Context;

namespace DataAccess.Reader
{
    public abstract class BasicReader
    {
        /// <summary>
        /// The context shared by every reader and repository of this thread.
        /// </summary>
        public ErpDataContext Db => ErpDataContext.Compartilhado;
    }
}
