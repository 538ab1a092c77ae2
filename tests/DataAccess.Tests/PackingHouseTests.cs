/*
 * Reader and repository lookups of packing houses. The fixture has two rows: "Zeta", which is
 * active, and "Alfa", which is inactive. The tests check that the reader lists rows by name and
 * includes inactive ones, that lookups return the stored fields, and that both readers return null
 * for an unknown Id.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using DataAccess.Repository;
using Xunit;

namespace DataAccess.Tests
{
    public class PackingHouseTests : IDisposable
    {
        public PackingHouseTests()
        {
            const string sql = "INSERT INTO PackingHouse (Id, Nome, IdEmpresa, IdUnidadeDeNegocio, Ativa, Sigla) VALUES (@Id, @Nome, 1, 2, @Ativa, 'PH')";
            // Zeta is inserted first but sorts after Alfa, so the list order comes from sorting by
            // name, not from insertion order.
            Banco.Executa(sql, new { Id = 9001, Nome = "Zeta", Ativa = true });
            Banco.Executa(sql, new { Id = 9002, Nome = "Alfa", Ativa = false });
        }

        public void Dispose() => Banco.Executa("DELETE FROM PackingHouse WHERE Id >= 9000");

        [Fact]
        public void ReaderListaPorNomeComInativasEConsulta()
        {
            var reader = new PackingHouseReader();
            // Alfa is inactive and still listed, so the list does not filter on Ativa.
            Assert.Equal(new[] { "Alfa", "Zeta" }, reader.ListaPackingHouses().Where(p => p.Id >= 9000).Select(p => p.Nome));
            var zeta = reader.ConsultaPacking(9001);
            Assert.True(zeta.Ativa);
            Assert.Equal(2, zeta.IdUnidadeDeNegocio);
            Assert.NotNull(zeta.TimeStamp);
            Assert.Null(reader.ConsultaPacking(9999));
        }

        [Fact]
        public void RepositoryConsultaPackingHouse()
        {
            var repository = new PackingHouseRepository();
            Assert.Equal("Alfa", repository.ConsultaPackingHouse(9002).Nome);
            Assert.Null(repository.ConsultaPackingHouse(9999));
        }
    }
}
