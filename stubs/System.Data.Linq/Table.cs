// Stand-in for LINQ to SQL's Table<T>: a query over linq2db's table, with the queued writes that
// DataContext.SubmitChanges carries out.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace System.Data.Linq
{
    public sealed class Table<T> : IQueryable<T> where T : class
    {
        private readonly DataContext contexto;
        private readonly IQueryable<T> origem;

        internal Table(DataContext contexto, IQueryable<T> origem)
        {
            this.contexto = contexto;
            this.origem = origem;
        }

        public Type ElementType => typeof(T);
        public Expression Expression => origem.Expression;
        public IQueryProvider Provider => origem.Provider;
        public IEnumerator<T> GetEnumerator() => origem.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// This stub queues a null entity without a check, whereas LINQ to SQL's InsertOnSubmit
        /// throws ArgumentNullException.
        /// </summary>
        public void InsertOnSubmit(T entity) => contexto.Inclui(entity);

        public void DeleteOnSubmit(T entity) => contexto.Exclui(entity);

        public void DeleteAllOnSubmit<TSubEntity>(IEnumerable<TSubEntity> entities) where TSubEntity : T
        {
            foreach (var entity in entities) contexto.Exclui(entity);
        }
    }
}
