/*
 * Integration tests for the purchase-requisition report reader. The reader filters requisitions by
 * date range and fills in company and user names, last order and delivery dates, approval and
 * change data from the transaction log, and linked fixed-asset items. It also derives a purchase
 * status and a delivery status. Both statuses can be used as filters through
 * FiltroDeRequisicoesDeComprasDTO. Dispose deletes rows with Id 9000 or above from every table the
 * fixture fills.
 */
using System;
using System.Linq;
using DataAccess.Reader;
using DataTransfer.DTO;
using Xunit;

namespace DataAccess.Tests
{
    public class RequisicoesDeComprasTests : IDisposable
    {
        private static readonly string[] tabelas = { "RequisicaoDeCompra", "ItemDeRequisicaoDeCompra", "OrdemDeCompra", "EntregaDeCompra", "ItemDeImobilizadoVinculado", "TransacaoRealizada", "Empresa", "Usuario" };

        public RequisicoesDeComprasTests()
        {
            Banco.Executa("INSERT INTO Empresa (Id, Nome, Permitida) VALUES (9001, 'Fazenda Sul', TRUE)");
            Banco.Executa("INSERT INTO Usuario (Id, Nome) VALUES (9001, 'Ana')");
            // 9001: all approved, half received; 9002: no items; 9003: closed by hand; 9004: part approved; 9005: out of the period.
            foreach (var (id, data, encerrada) in new[] { (9001, "2090-03-31 15:00", false), (9002, "2090-03-15", false), (9003, "2090-03-20", true), (9004, "2090-03-21", false), (9005, "2090-04-01", false) })
                Banco.Executa("INSERT INTO RequisicaoDeCompra (Id, Data, IdEmpresa, IdUsuario, IsCompraEncerradaManualmente) VALUES (@id, @data, 9001, 9001, @encerrada)",
                    new { id, data = DateTime.Parse(data), encerrada });
            // Moving requisition 9002 to a company and user that do not exist tests that the names
            // come back empty instead of the row being dropped.
            Banco.Executa("UPDATE RequisicaoDeCompra SET IdEmpresa = 9999, IdUsuario = 9999 WHERE Id = 9002");
            foreach (var (id, idRequisicao, aprovada, recebida) in new[] { (9001, 9001, 10m, 0m), (9002, 9001, 10m, 10m), (9003, 9003, 10m, 10m), (9004, 9004, 4m, 0m), (9005, 9005, 0m, 0m) })
                Banco.Executa("INSERT INTO ItemDeRequisicaoDeCompra (Id, IdRequisicaoDeCompra, Quantidade, QuantidadeAprovada, QuantidadeRecebida) VALUES (@id, @idRequisicao, 10, @aprovada, @recebida)",
                    new { id, idRequisicao, aprovada, recebida });
            // Requisition 9001 has two orders. The later one, March 10, is the expected last order
            // date.
            Banco.Executa("INSERT INTO OrdemDeCompra (Id, IdRequisicaoDeCompra, DataDeElaboracao) VALUES (9001, 9001, '2090-03-05'), (9002, 9001, '2090-03-10')");
            // The latest delivery (March 12) belongs to the earlier order, so the last delivery
            // date is the maximum over all deliveries, not the delivery of the last order.
            Banco.Executa("INSERT INTO EntregaDeCompra (Id, IdOrdemDeCompra, DataDeEntrega) VALUES (9001, 9001, '2090-03-12'), (9002, 9002, '2090-03-08')");
            Banco.Executa("INSERT INTO ItemDeImobilizadoVinculado (Id, IdRequisicaoDeCompra, Descricao) VALUES (9002, 9001, 'Trator'), (9001, 9001, 'Grade'), (9003, 9004, 'Silo')");
            // Among the approvals, March 1 (ORDENS DE COMPRA) and March 2 (REQUISICOES without
            // accents) are earlier than " Caio " but are logged under other screen names. The
            // INCLUSÃO entry of March 7 is not an alteration.
            foreach (var (id, tela, transacao, data, usuario) in new[] {
                (9001, "REQUISIÇÕES DE COMPRAS", "ALTERAÇÃO", "2090-03-06", "Ana"), (9002, "REQUISIÇÕES DE COMPRAS", "APROVAÇÃO", "2090-03-04", "Bia"),
                (9003, "REQUISIÇÕES DE COMPRAS", "APROVAÇÃO", "2090-03-03", " Caio "), (9004, "REQUISIÇÕES DE COMPRAS", "ALTERAÇÃO", "2090-03-02", "Ana"),
                (9005, "ORDENS DE COMPRA", "APROVAÇÃO", "2090-03-01", "Davi"), (9006, "REQUISIÇÕES DE COMPRAS", "INCLUSÃO", "2090-03-07", "Ana"),
                (9007, "REQUISICOES DE COMPRAS", "APROVAÇÃO", "2090-03-02", "Eva") })
                Banco.Executa("INSERT INTO TransacaoRealizada (Id, Tela, Transacao, IdOrigem, DataEHora, NomeDoUsuario) VALUES (@id, @tela, @transacao, 9001, @data, @usuario)",
                    new { id, tela, transacao, data = DateTime.Parse(data), usuario });
        }

        public void Dispose()
        {
            foreach (var tabela in tabelas)
                Banco.Executa($"DELETE FROM {tabela} WHERE Id >= 9000");
        }

        /// <summary>
        /// Returns a fresh filter for each call, covering March 2090 with DataFinal at midnight on
        /// March 31.
        /// </summary>
        private static FiltroDeRequisicoesDeComprasDTO Marco() => new FiltroDeRequisicoesDeComprasDTO { DataInicial = new DateTime(2090, 3, 1), DataFinal = new DateTime(2090, 3, 31) };

        [Fact]
        public void ListaRequisicoesDoPeriodoComNomesDatasESituacoes()
        {
            var itens = new RequisicoesDeComprasReader().ListaRequisicoes(Marco()).Itens;

            // Requisition 9001, dated March 31 at 15:00, is still included with DataFinal at
            // midnight, so the whole final day counts. Requisition 9005 (April 1) is excluded. The
            // order matches the Ids, not the dates.
            Assert.Equal(new[] { 9001, 9002, 9003, 9004 }, itens.Select(i => i.IdRequisicao));
            var r = itens[0];
            Assert.Equal(("Fazenda Sul", "Ana"), (r.NomeDaEmpresa, r.NomeDoUsuario));
            Assert.Equal(new DateTime(2090, 3, 10), r.DataDaUltimaOrdem);
            Assert.Equal(new DateTime(2090, 3, 12), r.DataDaUltimaEntrega);
            // The approval is the earliest APROVAÇÃO on the REQUISIÇÕES DE COMPRAS screen, March
            // 3, and the user name " Caio " comes back trimmed.
            Assert.Equal((new DateTime(2090, 3, 3), "Caio"), (r.DataAprovacao, r.NomeDoUsuarioAprovador));
            Assert.Equal(new DateTime(2090, 3, 6), r.DataUltimaAlteracao);
            Assert.Equal(new[] { "Grade", "Trator" }, r.ItensDeImobilizadoVinculados);
            // Purchase status: 9001 has all 20 units approved, 9002 has no items, 9003 was closed
            // by hand, and 9004 has 4 of 10 units approved.
            Assert.Equal(new[] { "Concluída", "Não iniciada", "Encerrada", "Em andamento" }, itens.Select(i => i.SituacaoDaCompra));
            // Delivery status: 9001 has received 10 of 20 units, 9002 and 9004 have received
            // nothing, and 9003 shows as closed because it was closed by hand, even though
            // everything was received.
            Assert.Equal(new[] { "Em andamento", "Não iniciada", "Encerrada", "Não iniciada" }, itens.Select(i => i.SituacaoDaEntrega));

            var semDados = itens[1];
            Assert.Equal(("", "", ""), (semDados.NomeDaEmpresa, semDados.NomeDoUsuario, semDados.NomeDoUsuarioAprovador));
            Assert.Null(semDados.DataDaUltimaOrdem ?? semDados.DataDaUltimaEntrega ?? semDados.DataAprovacao ?? semDados.DataUltimaAlteracao);
            Assert.Empty(semDados.ItensDeImobilizadoVinculados);
        }

        [Fact]
        public void FiltraPelasSituacoesMarcadasCombinadasComOu()
        {
            var filtro = Marco();
            // Within purchase statuses, the checked options combine with OR: concluded 9001 or
            // in-progress 9004.
            filtro.IsFiltrarSituacoesDasCompras = filtro.IsConsiderarComprasConcluidas = filtro.IsConsiderarComprasEmAndamento = true;
            var reader = new RequisicoesDeComprasReader();
            Assert.Equal(new[] { 9001, 9004 }, reader.ListaRequisicoes(filtro).Itens.Select(i => i.IdRequisicao));

            filtro.IsFiltrarSituacoesDasEntregas = filtro.IsConsiderarEntregasEncerradas = filtro.IsConsiderarEntregasNaoIniciadas = true;
            var itens = reader.ListaRequisicoes(filtro).Itens;
            // Delivery options combine with OR among themselves, but with AND against the purchase
            // filter. Requisition 9001's delivery is in progress, so only 9004 remains.
            Assert.Equal(9004, Assert.Single(itens).IdRequisicao);
            Assert.Equal(new[] { "Silo" }, itens[0].ItensDeImobilizadoVinculados);

            filtro.IsConsiderarEntregasEncerradas = filtro.IsConsiderarEntregasNaoIniciadas = false;
            // Delivery filtering stays switched on with no option checked, so no requisition
            // matches.
            Assert.Empty(reader.ListaRequisicoes(filtro).Itens);
        }
    }
}
