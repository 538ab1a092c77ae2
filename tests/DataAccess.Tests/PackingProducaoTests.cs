/*
 * Integration tests for several packing-production readers and repositories: discards, production
 * pallets with their boxes, technical sheets and shipments. The fixture inserts rows with
 * positional VALUES, so each row must match its table's column order. DEFAULT fills the last
 * column. Dispose deletes every row with Id 9000 or above from each listed table. Repository
 * changes become visible after Banco.Submete.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using DataAccess.Repository;
using Domain.Packing;
using Xunit;
using Caixa = Domain.Packing.PalletDaProducaoPackingBO.CaixaPackingBO;

namespace DataAccess.Tests
{
    public class PackingProducaoTests : IDisposable
    {
        /// <summary>
        /// This is the list of tables Dispose cleans. A table the fixture starts filling must be
        /// added here, or its rows remain between tests.
        /// </summary>
        private static readonly string[] tabelas = { "DescarteDeMateriaPrimaPacking", "FichaTecnicaPacking", "ItemDeFichaTecnicaPacking", "OrdemDeProducaoPacking", "ExpedicaoPacking", "PalletDaProducaoPacking", "CaixaPacking", "ItemDeEstoque", "UnidadeDeMedida" };
        private readonly PalletDaProducaoPackingRepository pallets = new PalletDaProducaoPackingRepository();

        public PackingProducaoTests()
        {
            Banco.Executa("INSERT INTO DescarteDeMateriaPrimaPacking VALUES (9001, 70, 1.5, 2, 3, DEFAULT)");
            Banco.Executa("INSERT INTO UnidadeDeMedida VALUES (9001, 'KG')");
            // Item 9003 refers to unit of measure 9999, which does not exist. Technical sheet 9003
            // uses that item as its product.
            Banco.Executa("INSERT INTO ItemDeEstoque VALUES (9001, 'Manga', 9001), (9002, 'Caixa', 9001), (9003, 'X', 9999)");
            Banco.Executa("INSERT INTO FichaTecnicaPacking VALUES (9001, 'M4', 4, 9001, DEFAULT), (9002, 'M6', 6, 9001, DEFAULT), (9003, 'X', 1, 9003, DEFAULT)");
            // Both items belong to technical sheet 9001 (Manga × 4 and Caixa × 1). Sheet 9002 has
            // no items.
            Banco.Executa("INSERT INTO ItemDeFichaTecnicaPacking VALUES (9002, 9001, 9002, 1), (9001, 9001, 9001, 4)");
            Banco.Executa("INSERT INTO OrdemDeProducaoPacking VALUES (9001, 0, 9002, 9002), (9002, NULL, NULL, 0)");
            Banco.Executa("INSERT INTO ExpedicaoPacking VALUES (9001), (9002)");
            // NumeroDoPallet is computed as @Id − 8990, so pallet 9001 gets 11 and pallet 9002
            // gets 12.
            const string pallet = "INSERT INTO PalletDaProducaoPacking VALUES (@Id, 9001, @Exp, @Id - 8990, 2, 8, 9001, 1, '2026-04-30', NULL, NULL, NULL, DEFAULT)";
            // Pallet 9002 is inserted before 9001, so the shipment test shows that pallets come
            // back sorted, not in insertion order.
            Banco.Executa(pallet, new { Id = 9002, Exp = (int?)9001 });
            Banco.Executa(pallet, new { Id = 9001, Exp = (int?)9001 });
            Banco.Executa(pallet, new { Id = 9003, Exp = (int?)null });
            // Pallet 9001 holds boxes 9001 and 9002, and pallet 9003 holds boxes 9003 and 9004.
            Banco.Executa("INSERT INTO CaixaPacking (Id, IdEmbaladeira, IdPalletDaProducao) VALUES (9001, 5, 9001), (9002, 5, 9001), (9003, 5, 9003), (9004, 5, 9003)");
        }

        public void Dispose() => Array.ForEach(tabelas, t => Banco.Executa($"DELETE FROM {t} WHERE Id >= 9000"));

        [Fact]
        public void Descarte()
        {
            var reader = new DescarteDeMateriaPrimaPackingReader();
            // The reader looks a discard up by production order (70), not by its own Id.
            Assert.Equal(9001, reader.ConsultaDescarte(70).Id);

            var repository = new DescarteDeMateriaPrimaPackingRepository();
            var descarte = repository.ConsultaDescarte(9001);
            descarte.DescarteDeColheita = 7;
            repository.SalvaDescarte(descarte);
            var novo = new DescarteDeMateriaPrimaPackingBO { IdOrdemDeProducao = 71, DescarteDeEmbalamento = 2.25m };
            // A new discard for order 71 receives its Id and TimeStamp through the save and
            // submit. The test then checks both against the row read back.
            repository.SalvaDescarte(novo);
            Banco.Submete();

            Assert.Equal(7m, reader.ConsultaDescarte(70).DescarteDeColheita);
            var lido = reader.ConsultaDescarte(71);
            Assert.Equal(novo.Id, lido.Id);
            Assert.Equal(lido.TimeStamp, novo.TimeStamp);
            var erro = Assert.Throws<Exception>(() => repository.SalvaDescarte(new DescarteDeMateriaPrimaPackingBO { Id = 9999 }));
            Assert.Equal("Descarte não encontrado!", erro.Message);
        }

        [Fact]
        public void PalletNovoComCaixasNovas()
        {
            var ids = pallets.GeraIdsDeNovasCaixas(2);
            // Both generated ids are distinct and above the highest fixture box, 9004.
            Assert.Equal(2, ids.Distinct().Count(i => i > 9004));

            var pallet = new PalletDaProducaoPackingBO { IdOrdemDeProducao = 9001, Volume = 3.5m, DataDaBipagem = new DateTime(2026, 5, 3) };
            pallet.CaixasDetalhadas.AddRange(ids.Select(id => new Caixa { Id = id, IdEmbaladeira = 6 }));
            pallets.SalvaPalletDaProducao(pallet);
            Banco.Submete();

            Assert.Equal(3.5m, pallets.ConsultaPalletDaProducao(pallet.Id).Volume);
            // The boxes are stored with exactly the pre-generated ids that were assigned to them
            // before the save.
            Assert.Equal(ids, pallets.QueryCaixas.Where(c => c.IdPalletDaProducao == pallet.Id).Select(c => c.Id).OrderBy(i => i).ToList());
            Assert.NotNull(pallet.CaixasDetalhadas[0].TimeStamp);
        }

        [Fact]
        public void PalletExistenteEExclusaoDeCaixas()
        {
            var pallet = pallets.ConsultaPalletDaProducao(9001);
            pallet.DataDaExpedicao = new DateTime(2026, 5, 4);
            // Box 9003 already exists on pallet 9003. Saving it in this pallet's list moves it to
            // pallet 9001 and updates its IdEmbaladeira to 7.
            pallet.CaixasDetalhadas.Add(new Caixa { Id = 9003, IdEmbaladeira = 7 });
            pallets.SalvaPalletDaProducao(pallet);
            Banco.Submete();
            Assert.Equal(new DateTime(2026, 5, 4), pallets.ConsultaPalletDaProducao(9001).DataDaExpedicao);
            var movida = pallets.QueryCaixas.Single(c => c.Id == 9003);
            Assert.Equal((7, 9001), (movida.IdEmbaladeira, movida.IdPalletDaProducao));

            pallets.ExcluiCaixasDoPallet(9001);
            // The delete is still pending, so pallet 9001 still counts three boxes: 9001, 9002 and
            // the moved 9003.
            Assert.Equal(3, pallets.QueryCaixas.Count(c => c.IdPalletDaProducao == 9001));
            Banco.Submete();
            Assert.Equal(0, pallets.QueryCaixas.Count(c => c.IdPalletDaProducao == 9001));
            // Deleting pallet 9001's boxes leaves box 9004 on pallet 9003.
            Assert.Equal(9003, pallets.QueryCaixas.Single(c => c.Id == 9004).IdPalletDaProducao);

            var erro = Assert.Throws<Exception>(() => pallets.SalvaPalletDaProducao(new PalletDaProducaoPackingBO { Id = 9999 }));
            Assert.Equal("Pallet da produção 9999 não encontrado!", erro.Message);
        }

        [Fact]
        public void FichasTecnicas()
        {
            var reader = new FichaTecnicaPackingReader();
            var fichas = reader.ListaFichasTecnicas().Where(f => f.Id >= 9000).OrderBy(f => f.Id).ToList();
            // Sheet 9003 is missing from the list, because its product's unit of measure does not
            // exist. ConsultaFichaTecnica(9003) also returns null.
            Assert.Equal(new[] { 9001, 9002 }, fichas.Select(f => f.Id));
            Assert.Equal(new[] { 9001, 9002 }, fichas[0].Itens.Select(i => i.Id).OrderBy(i => i));
            Assert.Empty(fichas[1].Itens);
            Assert.Equal(new[] { "M4", "M6" }, reader.ListaFichasTecnicasPeloProduto(9001).Select(f => f.Descricao).OrderBy(d => d));

            var ficha = reader.ConsultaFichaTecnica(9001);
            Assert.Equal("KG", ficha.Produto.UnidadeDeMedida.Abreviatura);
            // The items come with their stock item and its unit: Manga with quantity 4, then Caixa
            // with quantity 1.
            Assert.Equal(new[] { ("Manga", 4m), ("Caixa", 1m) }, ficha.Itens.Select(i => (i.ItemDeEstoque.Nome, i.Quantidade)));
            Assert.Null(reader.ConsultaFichaTecnica(9003));
            Assert.Equal(9001, reader.ConsultaFichaTecnicaPelaDescricao("M4").Itens[0].Id);

            // Production order 9001 yields only sheet 9002. Order 9002, which has no product, and
            // the unknown order 9999 both yield an empty list rather than null.
            Assert.Equal(9002, reader.ListaFichasTecnicasDaOrdem(9001).Single().Id);
            Assert.Empty(reader.ListaFichasTecnicasDaOrdem(9002));
            Assert.Empty(reader.ListaFichasTecnicasDaOrdem(9999));
        }

        [Fact]
        public void ExpedicaoComPallets()
        {
            var reader = new ExpedicaoPackingReader();
            var expedicao = reader.ConsultaExpedicao(9001);
            // Only pallets 9001 and 9002 belong to shipment 9001. They are ordered by Id, with the
            // numbers 11 and 12 derived in the fixture.
            Assert.Equal(new[] { (9001, 11), (9002, 12) }, expedicao.Pallets.Select(p => (p.Id, p.NumeroDoPallet)));
            Assert.Empty(reader.ConsultaExpedicao(9002).Pallets);
            Assert.Null(reader.ConsultaExpedicao(9999));
        }
    }
}
