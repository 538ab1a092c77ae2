using System;
using System.Data.Linq;
using Domain.entity;
using LinqToDB.Mapping;

namespace DataAccess.Context
{
    /// <summary>
    /// The database context. One instance per thread is shared by every reader and repository; the
    /// caller that saved something submits it. The connection string comes from BACKEND_DB.
    /// </summary>
    public class ErpDataContext : DataContext
    {
        [ThreadStatic] private static ErpDataContext compartilhado;

        public static ErpDataContext Compartilhado => compartilhado ??= new ErpDataContext();

        private static readonly MappingSchema mapeamento = criaMapeamento();

        public ErpDataContext() : base(Environment.GetEnvironmentVariable("BACKEND_DB")
            ?? "Server=localhost;Database=backend;User ID=backend;Password=backend;SslMode=Disabled;CharSet=utf8mb4", mapeamento)
        {
            IdProvider = new IdProvider(this);
        }

        public IdProvider IdProvider { get; }

        public Table<ContaAPagar> ContasAPagar => GetTable<ContaAPagar>();

        /// <summary>
        /// TimeStamp columns are the database's row version, read as a DateTime and kept as bytes.
        /// </summary>
        private static MappingSchema criaMapeamento()
        {
            var mapeamento = new MappingSchema();
            mapeamento.SetConverter<DateTime, byte[]>(data => BitConverter.GetBytes(data.Ticks));
            return mapeamento;
        }
    }
}
