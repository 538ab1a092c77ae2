/*
 * Integration tests for the packing raw-material entry repository and reader, run against the
 * database through Banco. For each test, the constructor inserts entries 9001 and 9002, and
 * Dispose deletes every row with Id 9000 or above, so rows the tests create are removed too.
 * Repository changes reach the database only when Banco.Submete runs. The tests check this by
 * reading through a separate EntradaDeMateriaPrimaPackingReader before and after the submit. They
 * cover id and version assignment, refused stale updates, lookups by id list and all-or-nothing
 * deletes.
 */
using System;
using System.Data.Linq;
using System.Linq;
using System.Threading;
using DataAccess.Reader;
using DataAccess.Repository;
using Domain.Packing;
using Xunit;

namespace DataAccess.Tests
{
    public class EntradaDeMateriaPrimaPackingTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new class instance for every test, so each test gets its own repository
        /// and freshly inserted fixture rows.
        /// </summary>
        private readonly EntradaDeMateriaPrimaPackingRepository repository = new EntradaDeMateriaPrimaPackingRepository();

        public EntradaDeMateriaPrimaPackingTests()
        {
            // Both fixtures use 3 containers at 10.5 each, which gives the 31.5 net total. They
            // differ only in Id and production order (70 and 71).
            const string sql = "INSERT INTO EntradaDeMateriaPrimaPacking (Id, IdOrdemDeProducao, NumeroDeContentores, PesoMedioPorContentor, PesoLiquidoTotal, DataDeLancamento) VALUES (@Id, @Ordem, 3, 10.5, 31.5, '2026-01-02')";
            Banco.Executa(sql, new { Id = 9001, Ordem = 70 });
            Banco.Executa(sql, new { Id = 9002, Ordem = 71 });
        }

        public void Dispose() => Banco.Executa("DELETE FROM EntradaDeMateriaPrimaPacking WHERE Id >= 9000");

        [Fact]
        public void SalvaNovaRecebeProximoIdEVersaoAoSubmeter()
        {
            // The total of 10 matches 2 containers × 5, and 72 is an order no fixture uses.
            var entrada = new EntradaDeMateriaPrimaPackingBO { IdOrdemDeProducao = 72, NumeroDeContentores = 2, PesoMedioPorContentor = 5, PesoLiquidoTotal = 10, DataDeLancamento = new DateTime(2026, 3, 4) };
            repository.SalvaEntrada(entrada);
            // SalvaEntrada assigns the Id before any submit, above the highest fixture Id of 9002.
            // That also puts the row inside the range Dispose deletes.
            Assert.True(entrada.Id > 9002);
            // Until Banco.Submete runs, the reader cannot see the queued insert.
            Assert.Null(new EntradaDeMateriaPrimaPackingReader().ConsultaEntrada(entrada.Id));

            Banco.Submete();

            var lida = new EntradaDeMateriaPrimaPackingReader().ConsultaEntrada(entrada.Id);
            Assert.Equal(72, lida.IdOrdemDeProducao);
            Assert.Equal(10m, lida.PesoLiquidoTotal);
            // After the submit, the object's TimeStamp has been filled with the same version the
            // database stores.
            Assert.Equal(lida.TimeStamp, entrada.TimeStamp);
        }

        [Fact]
        public void SalvaExistenteAtualizaAoSubmeterEIdDesconhecidoFalha()
        {
            var entrada = repository.ConsultaEntrada(9001);
            // A second, independent load of 9001 becomes the stale copy once the first copy's
            // change is committed.
            var copiaVelha = repository.ConsultaEntrada(9001);
            entrada.NumeroDeContentores = 8;
            repository.SalvaEntrada(entrada);
            Banco.Submete();
            Assert.Equal(8, new EntradaDeMateriaPrimaPackingReader().ConsultaEntrada(9001).NumeroDeContentores);

            // The stale copy is saved from another thread, whose own context keeps the refused change.
            copiaVelha.NumeroDeContentores = 5;
            Exception conflito = null;
            // Record.Exception captures whatever Submete throws on the other thread. The captured
            // local is read only after Join, so the assignment is complete by then.
            var outroUsuario = new Thread(() => { repository.SalvaEntrada(copiaVelha); conflito = Record.Exception(Banco.Submete); });
            outroUsuario.Start();
            outroUsuario.Join();
            // The conflict comes from LINQ to SQL optimistic concurrency, because the copy's
            // version no longer matches the row.
            Assert.IsType<ChangeConflictException>(conflito);
            // The committed value of 8 survives the refused write.
            Assert.Equal(8, repository.ConsultaEntrada(9001).NumeroDeContentores);

            // Assert.Throws<Exception> requires the exact type Exception, not a subclass.
            var erro = Assert.Throws<Exception>(() => repository.SalvaEntrada(new EntradaDeMateriaPrimaPackingBO { Id = 9999 }));
            Assert.Equal("Entrada não encontrada!", erro.Message);
        }

        [Fact]
        public void Listas()
        {
            // The Id filter hides rows that other data may already have in the table. Ordering
            // makes the comparison independent of the reader's row order.
            Assert.Equal(new[] { 70, 71 }, new EntradaDeMateriaPrimaPackingReader().ListaEntradas().Where(e => e.Id >= 9000).Select(e => e.IdOrdemDeProducao).OrderBy(o => o));
            Assert.Equal(2, repository.ListaEntradas().Count(e => e.Id >= 9000));
            // Unknown ids in the list are skipped, so 9999 adds nothing and only 9002 comes back.
            Assert.Equal(71, repository.ListaEntradas(new[] { 9002, 9999 }).Single().IdOrdemDeProducao);
            // An empty id list returns nothing rather than every entry.
            Assert.Empty(repository.ListaEntradas(new int[0]));
        }

        [Fact]
        public void ExcluiUmaOuTodasOuNenhuma()
        {
            // One unknown id makes the whole batch fail. The lines that follow show that 9001 was
            // not queued for deletion either.
            Assert.Throws<Exception>(() => repository.ExcluiEntradas(new[] { 9001, 9999 }));
            Assert.Throws<Exception>(() => repository.ExcluiEntrada(9999));
            // Submitting after the two failed calls changes nothing, which proves that neither
            // call left a pending delete behind.
            Banco.Submete();
            Assert.NotNull(repository.ConsultaEntrada(9001));

            repository.ExcluiEntrada(9001);
            // The delete stays pending, so the row can still be read until the submit.
            Assert.NotNull(repository.ConsultaEntrada(9001));
            Banco.Submete();
            Assert.Null(repository.ConsultaEntrada(9001));

            repository.ExcluiEntradas(new[] { 9002 });
            Banco.Submete();
            Assert.Null(repository.ConsultaEntrada(9002));
        }
    }
}
