/*
 * Contract giving callers direct access to an ErpDataContext through Db.
 */
using DataAccess.Context;

namespace Domain.interfaces
{
    public interface ICustoAAtivarReader
    {
        ErpDataContext Db { get; }
    }
}
