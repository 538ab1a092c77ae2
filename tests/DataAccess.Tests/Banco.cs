using DataAccess.Context;
using LinqToDB.Data;
using Xunit;

// The tests share one database and take ids from it: they run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DataAccess.Tests
{
    /// <summary>
    /// Seeds and removes test rows with parameterized SQL on the shared context's connection.
    /// </summary>
    public static class Banco
    {
        public static void Executa(string sql, object valores = null) => ErpDataContext.Compartilhado.Connection.Execute(sql, valores);

        public static void Submete() => ErpDataContext.Compartilhado.SubmitChanges();
    }
}
