// Stand-in for LINQ to SQL's DataContext (System.Data.Linq), which talks only to SQL Server. It keeps
// the members the back end calls and hands every query and write on to linq2db (MariaDB).
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using LinqToDB;
using LinqToDB.Data;
using LinqToDB.Interceptors;
using LinqToDB.Mapping;

namespace System.Data.Linq
{
    public class DataContext
    {
        private static readonly MethodInfo escreve = typeof(DataContext).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance).Single(m => m.Name == nameof(Escreve) && m.IsGenericMethod);

        private readonly List<object> inclusoes = new List<object>();
        private readonly List<object> exclusoes = new List<object>();
        private readonly HashSet<object> alterados = new HashSet<object>(ReferenceEqualityComparer.Instance);

        public DataConnection Connection { get; }

        public DataContext(string connectionString, MappingSchema mappingSchema)
        {
            Connection = new DataConnection(new DataOptions()
                .UseConnectionString("MariaDB.10.MySql.Data", connectionString)
                .UseMappingSchema(mappingSchema)
                .UseInterceptor(new Rastreador(this)));
        }

        public Table<T> GetTable<T>() where T : class => new Table<T>(this, Connection.GetTable<T>());

        internal void Inclui(object entidade) => inclusoes.Add(entidade);

        internal void Exclui(object entidade) => exclusoes.Add(entidade);

        /// <summary>
        /// Writes in one transaction the queued inserts, the changes made to entities read through
        /// this context, and the queued deletes; then refreshes the written rows' TimeStamp. A row to
        /// update or delete that no longer holds the entity's TimeStamp throws ChangeConflictException,
        /// and nothing is written.
        /// </summary>
        public void SubmitChanges()
        {
            var alteracoes = alterados.Where(e => !inclusoes.Contains(e) && !exclusoes.Contains(e)).ToList();
            using (var transacao = Connection.BeginTransaction())
            {
                foreach (var entidade in inclusoes) Escreve(entidade, 'I');
                foreach (var entidade in alteracoes) Escreve(entidade, 'U');
                foreach (var entidade in exclusoes) Escreve(entidade, 'D');
                transacao.Commit();
            }
            foreach (var entidade in inclusoes.Concat(alteracoes)) AtualizaVersao(entidade);
            inclusoes.ForEach(Rastreia);
            inclusoes.Clear();
            exclusoes.Clear();
            alterados.Clear();
        }

        /// <summary>linq2db maps by the static type, so each write is made with the entity's own type.</summary>
        private void Escreve(object entidade, char operacao)
        {
            try { escreve.MakeGenericMethod(entidade.GetType()).Invoke(this, new[] { entidade, operacao }); }
            catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException).Throw(); }
        }

        private void Escreve<T>(T entidade, char operacao)
        {
            if (operacao != 'I' && LeVersao(entidade, out var versao, out var gravada)
                && !StructuralComparisons.StructuralEqualityComparer.Equals(gravada, versao.MemberAccessor.GetValue(entidade)))
                throw new ChangeConflictException("Row not found or changed.");
            if (operacao == 'I') Connection.Insert(entidade);
            else if (operacao == 'U') Connection.Update(entidade);
            else Connection.Delete(entidade);
        }

        /// <summary>Reads back the row-version column that the database set, as LINQ to SQL does.</summary>
        private void AtualizaVersao(object entidade)
        {
            if (LeVersao(entidade, out var versao, out var valor)) versao.MemberAccessor.SetValue(entidade, valor);
        }

        /// <summary>
        /// Reads, and locks in a transaction, the row-version column of the entity's row (null when the
        /// row is gone); false when the entity has no such column.
        /// </summary>
        private bool LeVersao(object entidade, out ColumnDescriptor versao, out byte[] valor)
        {
            var descritor = Connection.MappingSchema.GetEntityDescriptor(entidade.GetType());
            versao = descritor.Columns.FirstOrDefault(c => c.MemberName == "TimeStamp");
            var chave = descritor.Columns.FirstOrDefault(c => c.IsPrimaryKey);
            valor = null;
            if (versao == null || chave == null) return false;
            valor = Connection.Execute<byte[]>(
                $"SELECT `{versao.ColumnName}` FROM `{descritor.Name.Name}` WHERE `{chave.ColumnName}` = @chave FOR UPDATE",
                new DataParameter("chave", chave.MemberAccessor.GetValue(entidade)));
            return true;
        }

        private void Rastreia(object entidade)
        {
            if (entidade is INotifyPropertyChanged notificador)
                notificador.PropertyChanged += (origem, _) => alterados.Add(origem);
        }

        private sealed class Rastreador : EntityServiceInterceptor
        {
            private readonly DataContext contexto;

            public Rastreador(DataContext contexto) => this.contexto = contexto;

            public override object EntityCreated(EntityCreatedEventData eventData, object entity)
            {
                contexto.Rastreia(entity);
                return entity;
            }
        }
    }
}
