/*
 * Integration tests for the quotation-map repository and the two quotation-map readers. The
 * fixture has one purchase requisition and four maps spread over 2091 and 2092. Map 9001 is the
 * only one with suppliers, quotations and prices, so the save, delete and reader checks all work
 * on it. Saves and deletes become visible only after Banco.Submete. Dispose removes rows with Id
 * 9000 or above from every table the fixture fills.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using DataAccess.Repository;
using Domain.Compras;
using Xunit;

namespace DataAccess.Tests
{
    public class MapaDeCotacoesTests : IDisposable
    {
        private readonly MapaDeCotacoesRepository repository = new MapaDeCotacoesRepository();

        public MapaDeCotacoesTests()
        {
            // Requisition 9001 supplies the requester name "Ana" that map 9001 shows. Map 9003
            // points at requisition 9999, which does not exist.
            Banco.Executa("INSERT INTO RequisicaoDeCompra (Id, Data, IdEmpresa, NomeDoSolicitante) VALUES (9001, '2091-03-01', 1, 'Ana')");
            const string mapa = "INSERT INTO MapaDeCotacoes (Id, DataDeCriacao, IdRequisicao, Titulo) VALUES (@Id, @Data, @Req, 'M')";
            Banco.Executa(mapa, new { Id = 9001, Data = "2091-03-20", Req = 9001 });
            Banco.Executa(mapa, new { Id = 9002, Data = "2091-03-03", Req = (int?)null });
            Banco.Executa(mapa, new { Id = 9003, Data = "2092-03-05", Req = 9999 });
            Banco.Executa(mapa, new { Id = 9004, Data = "2091-01-10", Req = (int?)null });
            const string forn = "INSERT INTO FornecedorDeMapaDeCotacao (Id, IdFornecedor, IdMapa, Sequencia) VALUES (@Id, @Forn, 9001, @Seq)";
            // Supplier 50 has Sequencia 2 and supplier 40 has Sequencia 1. That is why the tests
            // expect suppliers in the order 40, 50, although 50 was inserted first.
            Banco.Executa(forn, new { Id = 9001, Forn = 50, Seq = 2 });
            Banco.Executa(forn, new { Id = 9002, Forn = 40, Seq = 1 });
            Banco.Executa("INSERT INTO Cotacao (Id, Discriminacao, IdMapa, IdUnidadeDeMedida, Quantidade) VALUES (@A, 'A', 9001, 1, 5), (@B, 'S', 9001, 1, 2)", new { A = 9001, B = 9002 });
            const string preco = "INSERT INTO PrecoDeCotacao (Id, IdCotacao, IdFornecedor, Preco, Quantidade, Desconto, Frete, Icms, Ipi, OutrasDespesas, Seguro, ValorUnitario) VALUES (@Id, @Cot, @Forn, @Preco, 5, 0, 0, 0, 0, 0, 0, 1)";
            // Quotation 9001 has one price per supplier: 10 from supplier 50 and 12 from supplier
            // 40. Quotation 9002 has a price of 7 from supplier 50 only.
            Banco.Executa(preco, new { Id = 9001, Cot = 9001, Forn = 50, Preco = 10m });
            Banco.Executa(preco, new { Id = 9002, Cot = 9001, Forn = 40, Preco = 12m });
            Banco.Executa(preco, new { Id = 9003, Cot = 9002, Forn = 50, Preco = 7m });
        }

        public void Dispose()
        {
            foreach (var tabela in new[] { "RequisicaoDeCompra", "MapaDeCotacoes", "FornecedorDeMapaDeCotacao", "Cotacao", "PrecoDeCotacao" })
                Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
        }

        [Fact]
        public void SalvaNovoMapaComFilhos()
        {
            var mapa = new MapaDeCotacoesBO { DataDeCriacao = new DateTime(2093, 5, 6), Titulo = "Novo" };
            mapa.AdicionaFornecedores(new[] { new MapaDeCotacoesBO.FornecedorBO { IdFornecedor = 7, Sequencia = 1, NomeDoContato = "R" } });
            var cotacao = new MapaDeCotacoesBO.CotacaoBO { IdUnidadeDeMedida = 2, Quantidade = 3 };
            cotacao.AdicionaPrecos(new[] { new MapaDeCotacoesBO.PrecoBO { IdFornecedor = 7, Preco = 9.5m } });
            mapa.AdicionaCotacoes(new[] { cotacao });
            repository.SalvaMapa(mapa);
            Banco.Submete();

            // The new map's Id comes after the highest fixture map, 9004.
            Assert.True(mapa.Id > 9004);
            Assert.NotNull(mapa.TimeStamp);
            var lido = repository.ConsultaMapa(mapa.Id);
            Assert.Equal("R", lido.Fornecedores.Single().NomeDoContato);
            Assert.Equal(9.5m, lido.Cotacoes.Single().Precos.Single().Preco);
        }

        [Fact]
        public void SalvaDeNovoAtualizaIncluiEExclui()
        {
            // This test edits all three child levels of one map and then checks that the changes
            // are matched row by row, not recreated.
            var mapa = repository.ConsultaMapa(9001);
            Assert.Equal(new[] { 40, 50 }, mapa.Fornecedores.Select(f => f.IdFornecedor));
            mapa.Titulo = "R";
            mapa.Fornecedores.RemoveAll(f => f.IdFornecedor == 50);
            mapa.AdicionaFornecedores(new[] { new MapaDeCotacoesBO.FornecedorBO { IdFornecedor = 60, Sequencia = 3 } });
            // Removing quotation 9002 from the list is what leads to its deletion on save.
            mapa.Cotacoes.RemoveAll(c => c.Id == 9002);
            var cotacao = mapa.Cotacoes.Single();
            // This removes price 9001 (supplier 50). The remaining price is 9002 (supplier 40),
            // and its value changes from 12 to 11.
            cotacao.Precos.RemoveAll(p => p.IdFornecedor == 50);
            cotacao.Precos.Single().Preco = 11;
            cotacao.AdicionaPrecos(new[] { new MapaDeCotacoesBO.PrecoBO { IdFornecedor = 60, Preco = 8 } });
            repository.SalvaMapa(mapa);
            Banco.Submete();

            var lido = new MapaDeCotacoesReader().ConsultaMapa(9001);
            Assert.Equal("R", lido.Titulo);
            Assert.Equal(new[] { 40, 60 }, lido.Fornecedores.Select(f => f.IdFornecedor));
            var precos = repository.ConsultaMapa(9001).Cotacoes.Single().Precos;
            Assert.Equal(new[] { 11m, 8m }, precos.OrderBy(p => p.IdFornecedor).Select(p => p.Preco));
            // The smallest remaining price Id is still 9002, so the edited price was updated in
            // place. The price for supplier 60 received a new, larger Id.
            Assert.Equal(9002, precos.Min(p => p.Id));
        }

        [Fact]
        public void SalvaRecusaMapaDesconhecidoECotacaoAlheia()
        {
            Assert.Equal("Mapa não encontrado!", Assert.Throws<Exception>(() => repository.SalvaMapa(new MapaDeCotacoesBO { Id = 9999 })).Message);
            var mapa = repository.ConsultaMapa(9002);
            // Quotation 9001 belongs to map 9001. Adding it to map 9002 by Id is rejected, because
            // the save looks up quotation ids only among the map's own quotations.
            mapa.AdicionaCotacoes(new[] { new MapaDeCotacoesBO.CotacaoBO { Id = 9001 } });
            Assert.Equal("Cotação 9001 não encontrada!", Assert.Throws<Exception>(() => repository.SalvaMapa(mapa)).Message);
        }

        [Fact]
        public void ListaEExcluiMapa()
        {
            // The four fixture maps (9001 to 9004).
            Assert.Equal(4, repository.ListaMapas().Count(m => m.Id >= 9000));
            Assert.Equal("Mapa não encontrado!", Assert.Throws<Exception>(() => repository.ExcluiMapa(9999)).Message);
            repository.ExcluiMapa(9001);
            Banco.Submete();
            Assert.Null(repository.ConsultaMapa(9001));
            Assert.Null(new MapaDeCotacoesReader().ConsultaMapa(9001));
            // After the map is deleted, its two supplier rows are still found through
            // QueryFornecedores.
            Assert.Equal(2, repository.QueryFornecedores.Count(f => f.IdMapa == 9001));
        }

        [Fact]
        public void ReaderDaUmPrecoPorFornecedorEmOrdem()
        {
            var reader = new MapaDeCotacoesReader();
            var mapa = reader.ConsultaMapa(9001);
            Assert.Equal("Ana", mapa.Requisicao.NomeDoSolicitante);
            Assert.Equal(new[] { 40, 50 }, mapa.Fornecedores.Select(f => f.IdFornecedor));
            // Prices follow the supplier order: 12 for supplier 40, then 10 for supplier 50.
            Assert.Equal(new[] { 12m, 10m }, mapa.Cotacoes.Single(c => c.Id == 9001).Precos.Select(p => p.Preco));
            var vazio = mapa.Cotacoes.Single(c => c.Id == 9002).Precos.First();
            // Quotation 9002 has no stored price from supplier 40. The reader still returns an
            // entry for that supplier, with a price of 0 and the quotation Id filled in, ahead of
            // supplier 50.
            Assert.Equal((9002, 40, 0m), (vazio.IdCotacao, vazio.IdFornecedor, vazio.Preco));
            Assert.Null(reader.ConsultaMapa(9002).Requisicao);
        }

        [Fact]
        public void ArvoreEListasPorAnoEMes()
        {
            var reader = new MapasDeCotacoesReader();
            var anos = reader.ListaArvore().Anos.Where(a => a.Ano > 2090).ToList();
            // In 2091, map 9004 falls in January and maps 9002 and 9001 fall in March. In 2092,
            // map 9003 falls in March. The expected strings are built as year:months.
            Assert.Equal(new[] { "2091:1,3", "2092:3" }, anos.Select(a => a.Ano + ":" + string.Join(",", a.Meses.Select(m => m.Mes))));
            // The order follows the creation date (January 10, March 3, March 20), not the Id.
            Assert.Equal(new[] { 9004, 9002, 9001 }, reader.ListaMapasDoAno(2091).Mapas.Select(m => m.Id));
            var marco = reader.ListaMapasDoMes(2091, 3).Mapas;
            // Map 9002 has no requisition, so its requester is null, and it comes before map 9001
            // (March 3 before March 20).
            Assert.Equal(new[] { null, "Ana" }, marco.Select(m => m.NomeDoSolicitante));
            // Map 9003's requisition 9999 does not exist, so the month list gives a null requester
            // instead of dropping the map.
            Assert.Null(reader.ListaMapasDoMes(2092, 3).Mapas.Single().NomeDoSolicitante);
        }
    }
}
