/*
 * These tests seed a daily feed production plan with two orders, a formula whose four ingredients
 * fall in the MACRO, MESO, MICRO and MEDICAMENTO groups, lots and stock movements. They then check
 * the ingredient demand the reader builds for that day. The storage location comes from the
 * RACOES_ID_LOCAL_DE_ARMAZENAGEM system parameter. Movements at another location, on a later day
 * or of another nature are seeded so that each exclusion is visible.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using Xunit;

namespace DataAccess.Tests
{
    public class DemandaDeIngredientesParaRacoesTests : IDisposable
    {
        private static readonly DateTime dia = new DateTime(2026, 5, 10);

        public DemandaDeIngredientesParaRacoesTests()
        {
            // This names location 9001, so movement 9007 at location 9002 falls outside the stock
            // count.
            Banco.Executa("INSERT INTO ParametroDeSistema (Nome, Valor) VALUES ('RACOES_ID_LOCAL_DE_ARMAZENAGEM', '9001')");
            Banco.Executa("INSERT INTO PlanoDiarioDeProducaoDeRacoes VALUES (9001, @Dia, 77), (9002, @Outro, 78)", new { Dia = dia, Outro = dia.AddDays(1) });
            // Orders 9001 and 9002 belong to the day's plan, and order 9003 belongs to the next
            // day's plan, which must not show up.
            Banco.Executa("INSERT INTO PedidoDeRacao VALUES (9001, 9001, 9001, 1000), (9002, 9001, 9001, 2000), (9003, 9002, 9001, 5000)");
            Banco.Executa("INSERT INTO ItemDeEstoque VALUES (9001, 'Milho', 1), (9002, 'Farelo', 1), (9003, 'Premix', 1), (9004, 'Antibiotico', 1)");
            // These are the percentages of formula 9001, one ingredient in each group.
            Banco.Executa("INSERT INTO IngredienteDaFormulaDeRacao VALUES (9001, 9001, 9001, 'MACRO', 60), (9002, 9001, 9002, 'MESO', 30), (9003, 9001, 9003, 'MICRO', 9), (9004, 9001, 9004, 'MEDICAMENTO', 1)");
            // All four lots belong to item 9001 (Milho). L2 expires before L1.
            Banco.Executa("INSERT INTO LoteDeEstoque VALUES (9001, 9001, 'L1', '2026-12-01'), (9002, 9001, 'L2', '2026-08-01'), (9003, 9001, 'L3', '2026-01-01'), (9004, 9001, 'L4', '2026-01-01')");
            const string movimento = "INSERT INTO MovimentoDeEstoque VALUES (@Id, @Local, 9001, @Lote, @Data, @Natureza, @Quantidade)";
            // For lot L1 at the local, 1000 minus 300 leaves 700.
            Banco.Executa(movimento, new { Id = 9001, Local = 9001, Lote = 9001, Data = dia.AddDays(-9), Natureza = "ENTRADA", Quantidade = 1000 });
            Banco.Executa(movimento, new { Id = 9002, Local = 9001, Lote = 9001, Data = dia.AddDays(-8), Natureza = "SAIDA", Quantidade = 300 });
            Banco.Executa(movimento, new { Id = 9003, Local = 9001, Lote = 9002, Data = dia, Natureza = "ENTRADA", Quantidade = 200 });
            // Lot L3 has an entry and an exit of 50, which leaves a zero balance, so it is
            // expected to be left out of the lots.
            Banco.Executa(movimento, new { Id = 9004, Local = 9001, Lote = 9003, Data = dia, Natureza = "ENTRADA", Quantidade = 50 });
            Banco.Executa(movimento, new { Id = 9005, Local = 9001, Lote = 9003, Data = dia, Natureza = "SAIDA", Quantidade = 50 });
            Banco.Executa(movimento, new { Id = 9006, Local = 9001, Lote = 9002, Data = dia, Natureza = "AJUSTE", Quantidade = 10 });
            Banco.Executa(movimento, new { Id = 9007, Local = 9002, Lote = 9004, Data = dia, Natureza = "ENTRADA", Quantidade = 999 });
            // This movement is dated the day after and must not count.
            Banco.Executa(movimento, new { Id = 9008, Local = 9001, Lote = 9001, Data = dia.AddDays(1), Natureza = "ENTRADA", Quantidade = 999 });
        }

        public void Dispose()
        {
            Banco.Executa("DELETE FROM ParametroDeSistema WHERE Nome = 'RACOES_ID_LOCAL_DE_ARMAZENAGEM'");
            foreach (var tabela in new[] { "PlanoDiarioDeProducaoDeRacoes", "PedidoDeRacao", "ItemDeEstoque", "IngredienteDaFormulaDeRacao", "LoteDeEstoque", "MovimentoDeEstoque" })
                Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
        }

        [Fact]
        public void ListaDemandaComSaldosELotes()
        {
            var demanda = new DemandaDeIngredientesParaRacoesReader().ListaDemanda(dia, true, true, false, false);
            Assert.Equal(77, demanda.IdWorkflow);
            Assert.Equal(new[] { "Farelo", "Milho" }, demanda.Ingredientes.Select(i => i.NomeDoIngrediente));
            var farelo = demanda.Ingredientes[0];
            var milho = demanda.Ingredientes[1];
            // Farelo is 30%: 30% of order 9002 (2000) is 600 and 30% of order 9001 (1000) is 300.
            // The larger order comes first.
            Assert.Equal(new[] { 600m, 300m }, farelo.Itens.Select(i => i.QuantidadeTotalDoPedido));
            Assert.Equal(new[] { 9002, 9001 }, milho.Itens.Select(i => i.IdPedido));
            Assert.Equal(0m, farelo.QuantidadeEmEstoque);
            Assert.Empty(farelo.Lotes);
            // Stock and lots count only ENTRADA and SAIDA.
            Assert.Equal(900m, milho.QuantidadeEmEstoque);
            // L2 holds 200 (the AJUSTE of 10 ignored) and L1 holds 700, for 900 in total. They are
            // listed by expiry. L3 (zero) and L4 (other location) are absent.
            Assert.Equal(new[] { ("L2", 200m), ("L1", 700m) }, milho.Lotes.Select(l => (l.Numero, l.SaldoEmEstoque)));
        }

        [Fact]
        public void CadaFlagIncluiSeuGrupo()
        {
            string[] Nomes(bool macro, bool meso, bool micro, bool medicamentos) =>
                new DemandaDeIngredientesParaRacoesReader().ListaDemanda(dia, macro, meso, micro, medicamentos).Ingredientes.Select(i => i.NomeDoIngrediente).ToArray();
            Assert.Equal(new[] { "Milho" }, Nomes(true, false, false, false));
            Assert.Equal(new[] { "Farelo" }, Nomes(false, true, false, false));
            Assert.Equal(new[] { "Premix" }, Nomes(false, false, true, false));
            Assert.Equal(new[] { "Antibiotico" }, Nomes(false, false, false, true));
            // With no group selected, no ingredient is listed.
            Assert.Empty(Nomes(false, false, false, false));
        }

        [Fact]
        public void SemPlanoOuSemLocalFalha()
        {
            var reader = new DemandaDeIngredientesParaRacoesReader();
            Assert.Equal("Plano de produção não encontrado!", Assert.Throws<Exception>(() => reader.ListaDemanda(dia.AddDays(2), true, true, true, true)).Message);
            // The plan for the day does exist, so the second failure comes only from the missing
            // parameter.
            Banco.Executa("DELETE FROM ParametroDeSistema WHERE Nome = 'RACOES_ID_LOCAL_DE_ARMAZENAGEM'");
            Assert.Equal("Local de armazenagem dos ingredientes não definido na tela de parâmetros!", Assert.Throws<Exception>(() => reader.ListaDemanda(dia, true, true, true, true)).Message);
        }
    }
}
