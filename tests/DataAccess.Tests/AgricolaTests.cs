/*
 * These tests seed agricultural years, corn and soil analyses, product classifications, invoices,
 * companies and cost activations with ids from 9001. They then check the readers' single lookups,
 * filtered listings and orderings against those rows. xUnit builds a new instance for each test,
 * so the constructor seeds the rows and Dispose deletes them before the next test. Rows that point
 * at id 9999 reference nothing seeded and show how each reader treats a dangling key.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using DataTransfer.DTO;
using Xunit;

namespace DataAccess.Tests
{
    public class AgricolaTests : IDisposable
    {
        /// <summary>
        /// These are the tables Dispose clears by Id &gt;= 9000. ParametroDeSistema is not listed
        /// because its seeded row is removed by name.
        /// </summary>
        private static readonly string[] tabelas = { "AnoAgricola", "AnaliseDeMilho", "AnaliseDeSoloMacro", "ClassificacaoDeProduto", "VariavelDeClassificacaoDeGraos",
            "ItemDeClassificacaoDeProduto", "Cliente", "NotaFiscalDeSaida", "Empresa", "CustoAAtivar", "AtivacaoDeCusto" };

        public AgricolaTests()
        {
            // Year 9002 is stored with surrounding spaces. The soil single lookup returns it as
            // stored, while both listings expect the trimmed "2024/2025".
            Banco.Executa("INSERT INTO AnoAgricola VALUES (9001, @b), (9002, @a)", new { a = " 2024/2025 ", b = "2025/2026" });
            // The same five rows go into both analysis tables, and the soil table gets an extra
            // column of 4 (the Potassio asserted below). Row 9005 belongs to year 9999, and the
            // dates and sample numbers differ so that ordering can be checked.
            foreach (var t in new[] { "AnaliseDeMilho", "AnaliseDeSoloMacro" })
                foreach (var (id, ano, data, n) in new[] { (9001, 9001, "2025-09-10", 2), (9002, 9001, "2025-09-10", 1), (9003, 9002, "2025-01-01", 5), (9004, 9001, "2025-07-01", 7), (9005, 9999, "2025-07-01", 1) })
                    Banco.Executa($"INSERT INTO {t} VALUES (@id, @ano, @data, @n, 1.5{(t == "AnaliseDeMilho" ? "" : ", 4")})", new { id, ano, data, n });
            // Classifications 9001, 9002, 9003 and 9005 belong to culture 9001 on four different
            // dates, and 9004 belongs to culture 9002. This lets the date ordering and the type
            // filter be told apart.
            foreach (var (id, cultura, data, tipo) in new[] { (9001, 9001, "2025-03-01", "Expedição"), (9002, 9001, "2025-02-01", "Recebimento"), (9003, 9001, "2025-01-01", "Expedição"), (9004, 9002, "2025-03-01", "Expedição"), (9005, 9001, "2025-04-01", "Recebimento") })
                Banco.Executa("INSERT INTO ClassificacaoDeProduto VALUES (@id, @cultura, @data, @tipo)", new { id, cultura, data, tipo });
            // Umidade has sequence 2 and Impureza has sequence 1, so items listed by sequence come
            // out as Impureza first.
            Banco.Executa("INSERT INTO VariavelDeClassificacaoDeGraos VALUES (9001, @u, 2), (9002, @i, 1)", new { u = "Umidade", i = "Impureza" });
            // Classification 9001 gets three items, but the one pointing at variable 9999 is
            // expected to be dropped, which leaves two.
            foreach (var (id, c, v) in new[] { (9001, 9001, 9001), (9002, 9001, 9002), (9003, 9001, 9999), (9004, 9002, 9001) })
                Banco.Executa("INSERT INTO ItemDeClassificacaoDeProduto VALUES (@id, @c, @v, 1, 14.5, 2, 1000, 20)", new { id, c, v });
            Banco.Executa("INSERT INTO Cliente VALUES (9001, @nome)", new { nome = "Cerealista" });
            // Invoice 9002 names classification 9002, but that classification is a Recebimento, so
            // no invoice is expected on it. Invoice 9003 names no classification.
            Banco.Executa("INSERT INTO NotaFiscalDeSaida VALUES (9001, 9001, 123, @s, 9001), (9002, 9001, 124, @s, 9002), (9003, 9001, 125, @s, NULL)", new { s = "1" });
            // Company 9002 has the flag 0, and activations are expected to be empty for it.
            Banco.Executa("INSERT INTO Empresa VALUES (9001, @n, 1), (9002, @n, 0)", new { n = "E" });
            // With the initial month set to 7, the balance-closing month is expected to be 6; with
            // 1, it wraps to 12.
            Banco.Executa("INSERT INTO ParametroDeSistema VALUES ('MES_INICIAL_DO_ANO_AGRICOLA', @mes)", new { mes = "7" });
            // Only 9001 to 9004 match culture 9001 and company 9001. The costs on 03-10 and 06-30
            // (100 + 50 = 150) close in June 2025. The costs on 07-01 and 2026-02-01 (30 + 20 =
            // 50) close in June 2026.
            foreach (var (id, cultura, empresa, data, valor) in new[] { (9001, 9001, 9001, "2025-03-10", 100m), (9002, 9001, 9001, "2025-06-30", 50m), (9003, 9001, 9001, "2025-07-01", 30m),
                (9004, 9001, 9001, "2026-02-01", 20m), (9005, 9002, 9001, "2025-03-01", 1000m), (9006, 9001, 9002, "2025-03-01", 999m) })
                Banco.Executa("INSERT INTO CustoAAtivar VALUES (@id, 9001, @cultura, @empresa, @data, @valor)", new { id, cultura, empresa, data, valor });
            // The 2025 activation (140) matches a period with costs, the 2024 one (70) has none,
            // and 9003 belongs to the other company.
            foreach (var (id, empresa, ano, valor) in new[] { (9001, 9001, 2025, 140m), (9002, 9001, 2024, 70m), (9003, 9002, 2025, 1m) })
                Banco.Executa("INSERT INTO AtivacaoDeCusto VALUES (@id, 9001, 9001, @empresa, @ano, 6, @valor)", new { id, empresa, ano, valor });
        }

        public void Dispose()
        {
            foreach (var tabela in tabelas)
                Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
            // This leaves the parameter table as it was, including after
            // MesDeEncerramentoDeBalanco changes its value.
            Banco.Executa("DELETE FROM ParametroDeSistema WHERE Nome = @nome", new { nome = "MES_INICIAL_DO_ANO_AGRICOLA" });
        }

        [Fact]
        public void AnaliseDeMilhoConsultaEListaPeloFiltro()
        {
            var analise = new AnaliseDeMilhoReader().ConsultaAnalise(9001);
            Assert.Equal(("2025/2026", 2, 1.5m), (analise.AnoFormatado, analise.NumeroDaAmostra, analise.Umidade));
            // Analysis 9005 exists, but its year 9999 does not, so the lookup returns null.
            Assert.Null(new AnaliseDeMilhoReader().ConsultaAnalise(9005));

            var reader = new AnalisesDeMilhoReader();
            // Of the year-9001 rows, 9004 (07-01) comes first, then the two 09-10 rows in sample
            // order (1 before 2).
            Assert.Equal(new[] { 9004, 9002, 9001 }, reader.ListaAnalises(new FiltroDeAnalisesDeMilhoDTO { IdAnoAgricola = 9001 }).Itens.Select(i => i.Id));
            Assert.Equal(new[] { 9002, 9001 }, reader.ListaAnalises(new FiltroDeAnalisesDeMilhoDTO { DataInicial = new DateTime(2025, 9, 10), DataFinal = new DateTime(2025, 9, 10) }).Itens.Select(i => i.Id));
            // Only 9003 (01-01) among the seeded rows falls on or before 06-30. Rows from other
            // data are filtered out by id.
            var itens = reader.ListaAnalises(new FiltroDeAnalisesDeMilhoDTO { DataFinal = new DateTime(2025, 6, 30) }).Itens.Where(i => i.Id >= 9000);
            Assert.Equal("2024/2025", itens.Single().AnoFormatado);
        }

        [Fact]
        public void AnaliseDeSoloMacroConsultaEListaPorAnoDataEAmostra()
        {
            var analise = new AnaliseDeSoloMacroReader().ConsultaAnalise(9003);
            // The single lookup keeps the untrimmed year name.
            Assert.Equal((" 2024/2025 ", 4m), (analise.AnoFormatado, analise.Potassio));
            Assert.Null(new AnaliseDeSoloMacroReader().ConsultaAnalise(9005));

            var analises = new AnalisesDeSoloMacroReader().ListaAnalises().Analises.Where(a => a.Id >= 9000);
            // Row 9005, whose year does not exist, is absent. Row 9003 of year 2024/2025 comes
            // before the year-9001 rows, which follow in date and then sample order.
            Assert.Equal(new[] { 9003, 9004, 9002, 9001 }, analises.Select(a => a.Id));
            Assert.Equal("2024/2025", analises.First().AnoFormatado);
        }

        [Fact]
        public void ClassificacaoConsultaComItensPorSequenciaENotaSoNaExpedicao()
        {
            var reader = new ClassificacaoDeProdutoReader();
            var expedicao = reader.Consulta(9001);
            Assert.Equal(new[] { "Impureza", "Umidade" }, expedicao.Itens.Select(i => i.NomeDaVariavel));
            Assert.Equal((9001, "Cerealista", 123, "1"), (expedicao.NotaFiscalDeSaida.Id, expedicao.NotaFiscalDeSaida.NomeDoCliente, expedicao.NotaFiscalDeSaida.Numero, expedicao.NotaFiscalDeSaida.Serie));
            // Classification 9002 is a Recebimento, so the invoice that names it is not attached.
            Assert.Null(reader.Consulta(9002).NotaFiscalDeSaida);
            Assert.Null(reader.Consulta(9003).NotaFiscalDeSaida);
            Assert.Null(reader.Consulta(9999));
        }

        [Fact]
        public void ClassificacaoLista()
        {
            var reader = new ClassificacaoDeProdutoReader();
            // Id 9999 yields nothing, so two classifications come back: 9001 with its two items
            // and 9003 with none.
            var lista = reader.Lista(new[] { 9001, 9003, 9999 }).OrderBy(c => c.Id).ToList();
            Assert.Equal(new[] { 2, 0 }, lista.Select(c => c.Itens.Count));
            // Lista leaves the invoice null even for the Expedição classification 9001.
            Assert.Null(lista[0].NotaFiscalDeSaida);
            Assert.Empty(reader.Lista(new int[0]));
        }

        [Fact]
        public void ClassificacoesPeloFiltroESemVinculo()
        {
            var reader = new ClassificacoesDeProdutosReader();
            // The dates ascend: 01-01, 02-01, 03-01, 04-01.
            Assert.Equal(new[] { 9003, 9002, 9001, 9005 }, reader.ListaClassificacoes(new FiltroDeClassificacoesDeProdutosDTO { IdCultura = 9001 }).Itens.Select(i => i.Id));
            Assert.Equal(new[] { 9003, 9001 }, reader.ListaClassificacoes(new FiltroDeClassificacoesDeProdutosDTO { IdCultura = 9001, Tipo = "Expedição" }).Itens.Select(i => i.Id));
            // The range includes both bounds. This brings in 9004 of the other culture, which
            // shares 03-01 with 9001.
            Assert.Equal(new[] { 9002, 9001, 9004 }, reader.ListaClassificacoes(new FiltroDeClassificacoesDeProdutosDTO { DataInicial = new DateTime(2025, 2, 1), DataFinal = new DateTime(2025, 3, 1) }).Itens.Select(i => i.Id).Where(id => id >= 9000));
            // Among culture 9001, only 9003 and 9005 are named by no invoice. Of those, only 9003
            // is an Expedição.
            Assert.Equal(new[] { 9003, 9005 }, reader.ListaClassificacoesSemVinculo(9001).Itens.Select(i => i.Id));
            Assert.Equal(new[] { 9003 }, reader.ListaClassificacoesDeExpedicaoSemVinculo(9001).Itens.Select(i => i.Id));
        }

        [Fact]
        public void AtivacoesPorEncerramentoComAtivacoesSemCustoESoDeEmpresaPermitida()
        {
            var reader = new AtivacoesDeCustosReader();
            var itens = reader.ListaAtivacoes(9001, 9001, 9001).Itens;
            // 2024 has an activation but no cost, so its cost is 0. 2026 has costs but no
            // activation, so its id is 0 and its activated value is 0.
            Assert.Equal(new[] { (9002, 2024, 6, 0m, 70m), (9001, 2025, 6, 150m, 140m), (0, 2026, 6, 50m, 0m) },
                itens.Select(i => (i.Id, i.Ano, i.Mes, i.ValorDoCusto, i.ValorAtivado)));
            // Company 9002 is the one seeded with flag 0.
            Assert.Empty(reader.ListaAtivacoes(9001, 9001, 9002).Itens);
        }

        [Fact]
        public void MesDeEncerramentoDeBalanco()
        {
            Assert.Equal(6, new AtivacoesDeCustosReader().MesDeEncerramentoDeBalanco);
            // The parameter row is changed in place, so a fresh reader must read it again.
            Banco.Executa("UPDATE ParametroDeSistema SET Valor = @v WHERE Nome = 'MES_INICIAL_DO_ANO_AGRICOLA'", new { v = "1" });
            Assert.Equal(12, new AtivacoesDeCustosReader().MesDeEncerramentoDeBalanco);
        }
    }
}
