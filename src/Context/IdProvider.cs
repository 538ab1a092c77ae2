using System;
using System.Collections.Generic;
using System.Linq;
using LinqToDB;

namespace DataAccess.Context
{
    /// <summary>
    /// Ids come from the program: one above the larger of the table's highest Id and the last id
    /// handed out for that table, so several ids can be taken before a submit.
    /// </summary>
    public class IdProvider
    {
        private readonly ErpDataContext db;
        private readonly Dictionary<Type, int> ultimos = new Dictionary<Type, int>();

        public IdProvider(ErpDataContext db) => this.db = db;

        public int NextId<TEntity>() where TEntity : class
        {
            int maior = db.GetTable<TEntity>().Max(e => (int?)Sql.Property<int>(e, "Id")) ?? 0;
            ultimos.TryGetValue(typeof(TEntity), out int ultimo);
            return ultimos[typeof(TEntity)] = Math.Max(maior, ultimo) + 1;
        }
    }
}
