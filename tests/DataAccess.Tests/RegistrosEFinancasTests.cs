/*
 * Reader tests for registration and finance lookups: accountants, company addresses, EFD exports,
 * payables with their payments, and service contracts with items and installments. Some fixture
 * rows point at municipalities, states or parents that do not exist. The assertions show which
 * readers drop such rows and which readers tolerate them. Dispose deletes rows with Id 9000 or
 * above from every table in tabelas.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using Xunit;

namespace DataAccess.Tests
{
    public class RegistrosEFinancasTests : IDisposable
    {
        /// <summary>
        /// This is the list of tables Dispose cleans. A table the fixture starts filling must be
        /// added here, or its rows remain between tests.
        /// </summary>
        private static readonly string[] tabelas = { "UnidadeDaFederacao", "Municipio", "Contabilista", "EnderecoDeEmpresa", "ExportacaoEFD", "ContaAPagar", "PagamentoDeTitulo", "ContratoDeServicos", "ItemDeContratoDeServicos", "ParcelaDeContratoDeServicos" };

        public RegistrosEFinancasTests()
        {
            Banco.Executa("INSERT INTO UnidadeDaFederacao VALUES (9041, 'PR')");
            // Municipality 9002 refers to state 9999, which does not exist. It serves to test
            // joins that need a state.
            Insere("INSERT INTO Municipio VALUES (@Id, @Nome, '4106902', @Estado)",
                new { Id = 9001, Nome = "Curitiba", Estado = 9041 },
                new { Id = 9002, Nome = "Sem estado", Estado = 9999 });
            // Caio's municipality has no state, and Davi's municipality 9999 does not exist. Only
            // Ana and Bia have the full chain.
            Insere("INSERT INTO Contabilista (Id, Nome, Ativo, IdMunicipio) VALUES (@Id, @Nome, 1, @Municipio)",
                new { Id = 9002, Nome = "Bia", Municipio = 9001 },
                new { Id = 9001, Nome = "Ana", Municipio = 9001 },
                new { Id = 9003, Nome = "Caio", Municipio = 9002 },
                new { Id = 9004, Nome = "Davi", Municipio = 9999 });
            Insere("INSERT INTO EnderecoDeEmpresa (Id, IdEmpresa, Logradouro, IdMunicipio) VALUES (@Id, @Empresa, 'Rua A', @Municipio)",
                new { Id = 9002, Empresa = 9001, Municipio = 9001 },
                new { Id = 9001, Empresa = 9001, Municipio = 9001 },
                new { Id = 9003, Empresa = 9001, Municipio = 9002 },
                new { Id = 9004, Empresa = 9002, Municipio = 9001 });
            Insere("INSERT INTO ExportacaoEFD VALUES (@Id, @Empresa, '2026-01-01', '2026-01-31', @Arquivo)",
                new { Id = 9001, Empresa = 9001, Arquivo = "  efd.txt " },
                new { Id = 9002, Empresa = 9001, Arquivo = (string)null },
                new { Id = 9003, Empresa = 9002, Arquivo = "outra.txt" });
            Insere("INSERT INTO ContaAPagar VALUES (@Id, @Fornecedor, 'NF1', 1, @Vencimento, 10)",
                new { Id = 9001, Fornecedor = 9001, Vencimento = new DateTime(2026, 2, 1) },
                new { Id = 9003, Fornecedor = 9001, Vencimento = new DateTime(2026, 1, 1) },
                new { Id = 9002, Fornecedor = 9001, Vencimento = new DateTime(2026, 1, 1) },
                new { Id = 9004, Fornecedor = 9002, Vencimento = new DateTime(2026, 1, 1) });
            Insere("INSERT INTO PagamentoDeTitulo VALUES (@Id, @Conta, '2026-02-01', 5, 7, 8)",
                new { Id = 9001, Conta = 9001 },
                new { Id = 9002, Conta = 9001 },
                new { Id = 9003, Conta = 9004 });
            Insere("INSERT INTO ContratoDeServicos VALUES (@Id, 9001, 'Limpeza', '2026-01-01')",
                new { Id = 9001 },
                new { Id = 9002 },
                new { Id = 9003 });
            Insere("INSERT INTO ItemDeContratoDeServicos VALUES (@Id, @Contrato, 'Mensal', 100)",
                new { Id = 9001, Contrato = 9001 },
                new { Id = 9002, Contrato = 9001 },
                new { Id = 9003, Contrato = 9002 });
            Insere("INSERT INTO ParcelaDeContratoDeServicos VALUES (@Id, @Item, '2026-03-01', 50)",
                new { Id = 9001, Item = 9001 },
                new { Id = 9002, Item = 9001 },
                new { Id = 9003, Item = 9003 });
        }

        /// <summary>
        /// Runs the same SQL once for each parameter object, so one insert statement can fill
        /// several rows.
        /// </summary>
        private static void Insere(string sql, params object[] linhas)
        {
            foreach (var linha in linhas) Banco.Executa(sql, linha);
        }

        public void Dispose()
        {
            foreach (var tabela in tabelas) Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
        }

        [Fact]
        public void ContabilistasSoComMunicipioEEstado()
        {
            var reader = new ContabilistaReader();
            // The list keeps only accountants whose municipality and state both exist, sorted by
            // name, so Ana comes before Bia, who was inserted first.
            Assert.Equal(new[] { "Ana", "Bia" }, reader.ListaContabilistas().Where(c => c.Id >= 9000).Select(c => c.Nome));
            var bia = reader.ConsultaContabilista(9002);
            Assert.Equal("Curitiba", bia.NomeDoMunicipio);
            Assert.Equal("PR", bia.SiglaDoEstado);
            Assert.Null(reader.ConsultaContabilista(9003));
            Assert.Null(reader.ConsultaContabilista(9999));
        }

        [Fact]
        public void EnderecosDaEmpresa()
        {
            var enderecos = new EnderecoDeEmpresaReader().ListaEnderecos(9001);
            // Address 9003 is dropped because its municipality has no state. The remaining
            // addresses come back in Id order even though 9002 was inserted first.
            Assert.Equal(new[] { 9001, 9002 }, enderecos.Select(e => e.Id));
            // The state code the test expects is the state row's Id, 9041, as text.
            Assert.Equal("9041", enderecos[0].CodigoIbgeDoEstado);
            Assert.Equal("4106902", enderecos[0].CodigoIbgeDoMunicipio);
            Assert.Empty(new EnderecoDeEmpresaReader().ListaEnderecos(9999));
        }

        [Fact]
        public void ExportacoesDaEmpresaNormalizadas()
        {
            var itens = new ExportacaoEFDReader().ListaExportacoes(9001).Itens.OrderBy(e => e.Id);
            // The file name "  efd.txt " is returned trimmed, a null name becomes an empty string,
            // and company 9002's export is left out.
            Assert.Equal(new[] { "efd.txt", "" }, itens.Select(e => e.NomeDoArquivo));
        }

        [Fact]
        public void ContasAPagarPorVencimentoEIdEBaixasPorPagamento()
        {
            var reader = new SubstituicaoDeBaixasReader();
            // The payables are ordered by due date and then by Id. 9002 and 9003 share January 1,
            // and 9001 is due on February 1.
            Assert.Equal(new[] { 9002, 9003, 9001 }, reader.ListaContasAPagar(9001).Select(c => c.Id));
            // Only the two payments of payable 9001 are returned. Payment 9003 belongs to payable
            // 9004.
            Assert.Equal(new[] { 9001, 9002 }, reader.ListaBaixas(9001).Select(b => b.Id).OrderBy(i => i));
            Assert.All(reader.ListaBaixas(9001), b => Assert.Equal(9001, b.IdContaAPagar));
        }

        [Fact]
        public void ContratoComItensEParcelas()
        {
            var reader = new ContratoDeServicosReader();
            var contrato = reader.Consulta(9001);
            Assert.Equal(new[] { 9001, 9002 }, contrato.Itens.Select(i => i.Id).OrderBy(i => i));
            Assert.Equal(new[] { 9001, 9002 }, contrato.Itens.Single(i => i.Id == 9001).Parcelas.Select(p => p.Id).OrderBy(i => i));
            Assert.Empty(contrato.Itens.Single(i => i.Id == 9002).Parcelas);
            // Contract 9003 exists without items, so the reader returns it with an empty item
            // list. Only the unknown Id 9999 gives null.
            Assert.Empty(reader.Consulta(9003).Itens);
            Assert.Null(reader.Consulta(9999));
        }
    }
}
