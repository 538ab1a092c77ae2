/*
 * These tests seed a company, a business unit, a year, a chart of revenue and expense accounts and
 * accounting entries. They then check the annual income statement's groups, totals, grades and
 * orderings. They also check currency conversion with daily rates and the stock projection that
 * Estoque seeds. Entries 9007 to 9009 differ from the default filter by company, unit or year,
 * which shows each filter at work. Account 9023 belongs to no statement group and is counted
 * nowhere.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Reader;
using DataTransfer.DTO;
using Xunit;

namespace DataAccess.Tests
{
    public class DemonstrativoDeResultadoAnualTests : IDisposable
    {
        public DemonstrativoDeResultadoAnualTests()
        {
            Banco.Executa("INSERT INTO Empresa VALUES (9001, 'Fazenda A', 1)");
            Banco.Executa("INSERT INTO UnidadeDeNegocio VALUES (9001, 'Grãos')");
            Banco.Executa("INSERT INTO AnoAgricola VALUES (9001, '2025/2026')");
            Banco.Executa("INSERT INTO GrauDeContaContabil VALUES (9001, 1), (9002, 2), (9003, 3)");
            // The fifth column gets the id again, and that value appears in parentheses in account
            // names such as "Receitas (9010)".
            Conta(9010, null, 2, "3.1", "Receitas", "RECEITA BRUTA");
            Conta(9011, 9010, 3, "3.1.01", "Soja", "RECEITA BRUTA");
            Conta(9012, 9010, 3, "3.1.02", "Milho", "RECEITA BRUTA");
            Conta(9020, null, 2, "4.1", "Despesas", "DESPESAS");
            Conta(9021, 9020, 3, "4.1.01", "Salários", "DESPESAS");
            Conta(9022, 9020, 3, "4.1.02", "Juros", "DESPESAS", true);
            Conta(9023, 9020, 3, "4.1.03", "Outras", "NÃO SE APLICA");
            // The default filter gives Soja 1000 credit minus 100 debit, which is 900.
            Partida(9001, 9011, "CREDITO", 1000);
            Partida(9002, 9011, "DEBITO", 100);
            // With no unit, this entry counts only when entries without a unit are included.
            Partida(9003, 9012, "CREDITO", 1500, unidade: null);
            Partida(9004, 9021, "DEBITO", 300);
            // This entry is linked to invoice 9001, whose date takes the place of the entry's date
            // when the currency is converted.
            Partida(9005, 9022, "DEBITO", 50, fatura: 9001);
            Partida(9006, 9023, "DEBITO", 70);
            Partida(9007, 9011, "CREDITO", 7777, empresa: 9002);
            Partida(9008, 9011, "CREDITO", 6666, unidade: 9002);
            // This entry is in year 9002 on 2025-05-01. It counts only when no year is chosen and
            // no rate exists near it.
            Partida(9009, 9011, "CREDITO", 8000, "2025-05-01", ano: 9002);
            Banco.Executa("INSERT INTO Fatura VALUES (9001, @Data)", new { Data = new DateTime(2026, 1, 5) });
            Banco.Executa("INSERT INTO Moeda VALUES (9002, 'US$')");
            // The rates of currency 9002 are 5 on 01-05, 4 on 03-01 and 10 on 03-20.
            foreach (var (id, data, valor) in new[] { (9001, "2026-01-05", 5m), (9002, "2026-03-01", 4m), (9003, "2026-03-20", 10m) })
                Banco.Executa("INSERT INTO ValorDeMoeda VALUES (@id, 9002, @data, @valor)", new { id, data = DateTime.Parse(data), valor });
        }

        public void Dispose()
        {
            foreach (var tabela in new[] { "Empresa", "UnidadeDeNegocio", "AnoAgricola", "GrauDeContaContabil", "ContaContabil", "PartidaContabil",
                "Fatura", "Moeda", "ValorDeMoeda", "LocalDeArmazenagem", "ItemDeEstoque", "MovimentoDeEstoque" })
                Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
            // The projection scenario's items are keyed by scenario, and Filtro always uses
            // scenario 9001.
            Banco.Executa("DELETE FROM ItemDeCenarioDeProjecao WHERE IdCenario >= 9000");
        }

        /// <summary>
        /// Nature follows the group: CREDORA for RECEITA BRUTA and DEVEDORA otherwise. The last
        /// flag sends an account's amount to the interest group.
        /// </summary>
        static void Conta(int id, int? mae, int grau, string classificacao, string nome, string grupo, bool ebitda = false) =>
            Banco.Executa("INSERT INTO ContaContabil VALUES (@id, @mae, @grau, @classificacao, @id, @nome, @natureza, @grupo, @ebitda)",
                new { id, mae, grau, classificacao, nome, natureza = grupo == "RECEITA BRUTA" ? "CREDORA" : "DEVEDORA", grupo, ebitda });

        /// <summary>
        /// The defaults match the default filter: 2026-03-10, company 9001, year 9001 and unit
        /// 9001.
        /// </summary>
        static void Partida(int id, int conta, string natureza, decimal valor, string data = "2026-03-10", int empresa = 9001, int ano = 9001, int? unidade = 9001, int? fatura = null) =>
            Banco.Executa("INSERT INTO PartidaContabil VALUES (@id, @empresa, @ano, @unidade, @conta, @fatura, @data, 'CONTABIL', @natureza, @valor)",
                new { id, empresa, ano, unidade, conta, fatura, data = DateTime.Parse(data), natureza, valor });

        static FiltroDoDemonstrativoDeResultadoAnualDTO Filtro(int moeda = 1, int ano = 9001, string grau = "Analítico", string ordem = "Classificação", bool projecao = false, string criterio = null, bool semUnidade = false) =>
            new FiltroDoDemonstrativoDeResultadoAnualDTO { IdAnoAgricola = ano, IdsEmpresas = new List<int> { 9001 }, IdsUnidadesDeNegocio = new List<int> { 9001 },
                IdMoeda = moeda, Grau = grau, Ordem = ordem, IdCenario = 9001,
                IncluirProjecaoDeResultadosAgricolas = projecao, CriterioDeApuracao = criterio, IncluirLancamentosSemUnidadeDefinida = semUnidade };

        static DemonstrativoDeResultadoAnualDTO Gera(FiltroDoDemonstrativoDeResultadoAnualDTO f) => new DemonstrativoDeResultadoAnualReader().GeraDemonstrativo(f);

        static decimal Valor(DemonstrativoDeResultadoAnualDTO d, string nome) => d.Detalhes.Single(x => x.NomeDaConta == nome).ValorTotal;

        [Fact]
        public void GeraDemonstrativoAnaliticoEmReais()
        {
            var d = Gera(Filtro());
            Assert.Equal(new[] { "2025/2026", "Fazenda A", "Grãos", "Não" }, d.Cabecalho.Descricoes.Values);
            Assert.Equal(new[] { "RECEITA BRUTA", "DEDUÇÕES DA RECEITA BRUTA", "RECEITA LÍQUIDA", "LUCRO BRUTO", "DESPESAS", "EBITDA",
                "JUROS, IR, DEPRECIAÇÕES", "RESULTADO OPERACIONAL", "RECEITAS NÃO OPERACIONAIS", "DESPESAS NÃO OPERACIONAIS", "RESULTADO" },
                d.Detalhes.Select(x => x.NomeDaConta));
            // RECEITA BRUTA is 900 and the deductions are 0. DESPESAS is 300, so EBITDA is 600.
            // Juros (50, flagged) is taken after EBITDA, which gives 550. Account 9023's 70 is
            // counted in no group.
            Assert.Equal(new[] { 900m, 0, 900, 900, 300, 600, 50, 550, 0, 0, 550 }, d.Detalhes.Select(x => x.ValorTotal));
            var receitas = d.Detalhes[0].Detalhes.Single();
            // Each group nests the parent account, and the parent nests the child accounts with
            // postings. Milho has none under unit 9001.
            Assert.Equal(("Receitas (9010)", 900m), (receitas.NomeDaConta, receitas.ValorTotal));
            Assert.Equal("Soja (9011)", receitas.Detalhes.Single().NomeDaConta);
            Assert.Equal("Salários (9021)", d.Detalhes[4].Detalhes.Single().Detalhes.Single().NomeDaConta);
            Assert.Equal("Juros (9022)", d.Detalhes[6].Detalhes.Single().Detalhes.Single().NomeDaConta);
        }

        [Fact]
        public void SinteticoSemAnoEAnaliticoSemHierarquiaPorValor()
        {
            var d = Gera(Filtro(ano: 0, grau: "Sintético"));
            Assert.Null(d.Cabecalho.AnoAgricola);
            // With year 0, the year filter is off, so entry 9009's 8000 joins Soja's 900.
            Assert.Equal(8900m, Valor(d, "RECEITA BRUTA"));
            Assert.All(d.Detalhes, x => Assert.Null(x.Detalhes));

            d = Gera(Filtro(grau: "Analítico sem hierarquia", ordem: "Valor", semUnidade: true));
            // Including entries without a unit brings in Milho's 1500, which sorts ahead of Soja's
            // 900 by value. The result is 900 + 1500 − 300 − 50 = 2050.
            Assert.Equal(new[] { "Milho (9012)", "Soja (9011)" }, d.Detalhes[0].Detalhes.Select(x => x.NomeDaConta));
            Assert.Equal(2050m, Valor(d, "RESULTADO"));
        }

        [Fact]
        public void ConverteMoedaComProjecao()
        {
            Estoque();
            var d = Gera(Filtro(moeda: 9002, projecao: true));
            // 03-10 takes 03-01's rate (4); the invoice's contract date 01-05 takes 5.
            Assert.Equal(225m, Valor(d, "RECEITA BRUTA"));
            // The 50 of interest divided by the invoice date's rate of 5 gives 10.
            Assert.Equal(10m, Valor(d, "JUROS, IR, DEPRECIAÇÕES"));
            // Projection: the pool's latest rate (4), not 03-20's.
            var estoque = d.Detalhes[1];
            Assert.Contains("US$", estoque.NomeDaConta);
            // Silo 1 holds 6000 − 1200 = 4800, and 4800 × 2.5 = 12000, which at a rate of 4 gives
            // 3000.
            Assert.Equal(3000m, estoque.ValorTotal);
            // With no criterion, no CUSTOS group is produced.
            Assert.DoesNotContain(d.Detalhes, x => x.GrupoDoDRE == "CUSTOS");

            // Entry 9009 on 2025-05-01 has no rate of currency 9002 that the lookup can reach.
            var erro = Assert.Throws<Exception>(() => Gera(Filtro(moeda: 9002, ano: 9002)));
            Assert.StartsWith("Não foi encontrada uma cotação", erro.Message);
        }

        [Fact]
        public void ProjetaEstoquesPermitidosComCustos()
        {
            Estoque();
            var d = Gera(Filtro(projecao: true, criterio: "Custos dos Produtos Vendidos"));
            var nomes = d.Detalhes.Select(x => x.NomeDaConta).ToList();
            Assert.Equal(3, nomes.Count(n => n.StartsWith("*** Estoque de Soja Silo 1")));
            // The projection lines carry account id 0. The 4800 is Silo 1's quantity, and the
            // 12000 is 4800 × 2.5.
            Assert.Equal(new[] { 12000m, 300, 4800 }, d.Detalhes.Where(x => x.IdConta == 0 && x.Grau == 3).Select(x => x.ValorTotal));
            // Exactly one line sits between the deductions and net revenue.
            Assert.Equal(nomes.IndexOf("DEDUÇÕES DA RECEITA BRUTA") + 1, nomes.IndexOf("RECEITA LÍQUIDA") - 1);
            Assert.StartsWith("*** Estoque", nomes[nomes.IndexOf("LUCRO BRUTO") - 1]);
        }

        static void Estoque()
        {
            // Silo 2 has the flag 0, so its 900 is left out of the projection.
            Banco.Executa("INSERT INTO LocalDeArmazenagem VALUES (9001, 'Silo 1', 9001, 9001, 1), (9002, 'Silo 2', 9001, 9001, 0)");
            Banco.Executa("INSERT INTO ItemDeEstoque VALUES (9001, 'Soja', 1)");
            Banco.Executa("INSERT INTO ItemDeCenarioDeProjecao VALUES (9001, 9001, 150, 2.5, 60)");
            foreach (var (id, local, natureza, quantidade) in new[] { (9001, 9001, "ENTRADA", 6000m), (9002, 9001, "SAIDA", 1200m), (9003, 9002, "ENTRADA", 900m) })
                Banco.Executa("INSERT INTO MovimentoDeEstoque VALUES (@id, @local, 9001, NULL, @data, @natureza, @quantidade)",
                    new { id, local, data = new DateTime(2026, 3, 1), natureza, quantidade });
        }
    }
}
