/*
 * Builds the purchase requisition list for a filter and fills in derived data for each entry.
 * ListaRequisicoes keeps the filter in a field, then runs its steps in a fixed order on the shared
 * requisicoes DTO, whose Itens the later steps read and change. Company and user names come from
 * in-memory dictionaries. The latest order, delivery, approval and alteration data come from
 * tables queried over the lowest-to-highest requisition id range. The purchase and delivery
 * situations are assigned before the optional situation filters, because those filters compare the
 * situation strings and replace Itens with the entries that match.
 */
using System.Linq;
using Domain;
using Domain.entity;
using DataTransfer.DTO;
using System.Data.Linq;
using Domain.interfaces;
using DataAccess.Context;
using DataAccess.DBView;
using Domain.ContabilidadeGerencial;

namespace DataAccess.Reader
{
    public partial class RequisicoesDeComprasReader : BasicReader
    {
        private readonly IRepositorio repositorio = new Repositorio();
        private readonly RequisicoesDeComprasDTO requisicoes = new RequisicoesDeComprasDTO();
        private FiltroDeRequisicoesDeComprasDTO filtro;

        public RequisicoesDeComprasDTO ListaRequisicoes(FiltroDeRequisicoesDeComprasDTO filtro)
        {
            // The filter is kept in a field because the situation filter methods read its flags
            // instead of taking it as a parameter.
            this.filtro = filtro;

            carregaRequisicoes();
            carregaEmpresas();
            carregaUsuarios();
            carregaOrdensDeCompra();
            carregaEntregas();
            carregaDatasDeAprovacaoAlteracao();
            // Both situation steps must run after carregaRequisicoes and before the filters below;
            // an entry that has no situation string assigned yet would match no filter clause and
            // would be dropped.
            atribuiSituacaoDaCompra();
            atribuiSituacaoDaEntrega();

            if (filtro.IsFiltrarSituacoesDasCompras)
            {
                filtraRequisicoesPorSituacaoDaCompra();
            }

            if (filtro.IsFiltrarSituacoesDasEntregas)
            {
                filtraRequisicoesPorSituacaoDaEntrega();
            }

            // This runs after the filters, so it only sees the requisitions that remain.
            carregaItensDeImobilizadoVinculados();

            requisicoes.Normaliza();
            
            return requisicoes;
        }

        private void carregaEmpresas()
        {
            // ToDictionary throws if two companies share an Id. A requisition whose IdEmpresa is
            // not found keeps its current NomeDaEmpresa.
            var empresas = repositorio.Empresas.ListaEmpresas().ToDictionary(e => e.Id);

            foreach(var requisicao in requisicoes.Itens)
            {
                if(empresas.ContainsKey(requisicao.IdEmpresa))
                {
                    requisicao.NomeDaEmpresa = empresas[requisicao.IdEmpresa].Nome;
                }            
            }
        }

        private void carregaUsuarios()
        {
            // A requisition whose IdUsuario has no matching user keeps its current NomeDoUsuario.
            var usuarios = repositorio.Usuarios.ListaUsuarios().ToDictionary(u => u.Id);

            foreach (var requisicao in requisicoes.Itens)
            {
                if (usuarios.ContainsKey(requisicao.IdUsuario))
                {
                    requisicao.NomeDoUsuario = usuarios[requisicao.IdUsuario].Nome;
                }
            }
        }

        private void carregaOrdensDeCompra()
        {
            // Returning on an empty list is required, because Min and Max throw
            // InvalidOperationException on an empty sequence.
            if (!requisicoes.Itens.Any())
            {
                return;
            }

            var menorIdRequisicao = requisicoes.Itens.Min(i => i.IdRequisicao);
            var maiorIdRequisicao = requisicoes.Itens.Max(i => i.IdRequisicao);

            // The query covers the whole id range, not just the listed ids: for ids 10 and 500 it
            // fetches every view row from 10 to 500, and the loop keeps only those that match.
            // ToDictionary throws if the view returns two rows for one requisition.
            var ultimasOrdens = Db.GetTable<UltimaOrdemDeCompraPorRequisicaoDBView>()
                .Where(ultimaOrdem => ultimaOrdem.IdRequisicaoDeCompra >= menorIdRequisicao && ultimaOrdem.IdRequisicaoDeCompra <= maiorIdRequisicao)
                .ToDictionary(e => e.IdRequisicaoDeCompra);

            foreach(var requisicao in requisicoes.Itens)
            {
                if(ultimasOrdens.ContainsKey(requisicao.IdRequisicao))
                {
                    requisicao.DataDaUltimaOrdem = ultimasOrdens[requisicao.IdRequisicao].DataDeElaboracao;
                }
            }
        }

        private void carregaEntregas()
        {
            if (!requisicoes.Itens.Any())
            {
                return;
            }

            var menorIdRequisicao = requisicoes.Itens.Min(i => i.IdRequisicao);
            var maiorIdRequisicao = requisicoes.Itens.Max(i => i.IdRequisicao);

            // Uses the same range approach as carregaOrdensDeCompra, so a duplicate requisition id
            // in the view also throws here.
            var ultimasEntregas = Db.GetTable<UltimaEntregaDeCompraPorRequisicaoDBView>()
                .Where(ultimaEntrega => ultimaEntrega.IdRequisicaoDeCompra >= menorIdRequisicao && ultimaEntrega.IdRequisicaoDeCompra <= maiorIdRequisicao)
                .ToDictionary(e => e.IdRequisicaoDeCompra);

            foreach (var requisicao in requisicoes.Itens)
            {
                if (ultimasEntregas.ContainsKey(requisicao.IdRequisicao))
                {
                    requisicao.DataDaUltimaEntrega = ultimasEntregas[requisicao.IdRequisicao].DataDeEntrega;
                }
            }
        }

        private void carregaDatasDeAprovacaoAlteracao()
        {
            if (!requisicoes.Itens.Any())
            {
                return;
            }

            var menorIdRequisicao = requisicoes.Itens.Min(i => i.IdRequisicao);
            var maiorIdRequisicao = requisicoes.Itens.Max(i => i.IdRequisicao);

            // A single query fetches both transaction kinds for the id range. ToLookup groups the
            // rows by requisition, so each requisition can then be handled in memory without
            // another round trip.
            var linhasDeTransacoesRealizadas = Db.GetTable<TransacaoRealizada>().Where(transacaoRealizada =>
                transacaoRealizada.Tela == "REQUISIÇÕES DE COMPRAS"
                && (transacaoRealizada.Transacao == "APROVAÇÃO" || transacaoRealizada.Transacao == "ALTERAÇÃO")
                && transacaoRealizada.IdOrigem >= menorIdRequisicao && transacaoRealizada.IdOrigem <= maiorIdRequisicao)
                .Select(transacaoRealizada => new { IdOrigem = transacaoRealizada.IdOrigem.Value, IsAprovacao = transacaoRealizada.Transacao == "APROVAÇÃO", IsAlteracao = transacaoRealizada.Transacao == "ALTERAÇÃO", transacaoRealizada.DataEHora, transacaoRealizada.NomeDoUsuario })
                .ToLookup(t => t.IdOrigem);

            foreach (var requisicao in requisicoes.Itens)
            {
                // A lookup returns an empty sequence for a missing key. A requisition with no
                // matching transactions therefore gets null in all three fields below, replacing
                // any earlier value.
                var linhasDaRequisicao = linhasDeTransacoesRealizadas[requisicao.IdRequisicao].OrderBy(t=>t.DataEHora);
                // Because the rows are sorted by DataEHora, this picks the earliest approval,
                // while the LastOrDefault below picks the most recent alteration.
                var aprovacao = linhasDaRequisicao.FirstOrDefault(t => t.IsAprovacao);

                requisicao.DataAprovacao = aprovacao?.DataEHora;
                requisicao.NomeDoUsuarioAprovador = aprovacao?.NomeDoUsuario;
                requisicao.DataUltimaAlteracao = linhasDaRequisicao.LastOrDefault(t => t.IsAlteracao)?.DataEHora;
            }
        }

        private void atribuiSituacaoDaCompra()
        {
            foreach (var requisicao in requisicoes.Itens)
            {
                // Manual closure takes precedence over the item counts.
                if (requisicao.IsCompraEncerradaManualmente)
                {
                    requisicao.SituacaoDaCompra = "Encerrada";
                }
                else
                {
                    // Example with NumeroDeItens 3: 3 not approved gives "Não iniciada"; 1 not
                    // approved and 2 fully approved gives "Em andamento"; 3 fully approved gives
                    // "Concluída". With 0 items and 0 not approved, the first branch matches and
                    // gives "Não iniciada".
                    if (requisicao.NumeroDeItensNaoAprovados == requisicao.NumeroDeItens)
                    {
                        requisicao.SituacaoDaCompra = "Não iniciada";
                    }
                    else if (requisicao.NumeroDeItensTotalmenteAprovados != requisicao.NumeroDeItens)
                    {
                        requisicao.SituacaoDaCompra = "Em andamento";
                    }
                    else
                    {
                        requisicao.SituacaoDaCompra = "Concluída";
                    }
                }
            }
        }

        private void atribuiSituacaoDaEntrega()
        {
            foreach (var requisicao in requisicoes.Itens)
            {
                if (requisicao.IsCompraEncerradaManualmente)
                {
                    requisicao.SituacaoDaEntrega = "Encerrada";
                }
                else
                {
                    // Follows the same rules as the purchase situation, but uses the received-item
                    // counts.
                    if (requisicao.NumeroDeItensNaoRecebidos == requisicao.NumeroDeItens)
                    {
                        requisicao.SituacaoDaEntrega = "Não iniciada";
                    }
                    else if (requisicao.NumeroDeItensTotalmenteRecebidos != requisicao.NumeroDeItens)
                    {
                        requisicao.SituacaoDaEntrega = "Em andamento";
                    }
                    else
                    {
                        requisicao.SituacaoDaEntrega = "Concluída";
                    }
                }
            }
        }
        
        private void filtraRequisicoesPorSituacaoDaCompra()
        {
            // && binds tighter than ||, so each line pairs one filter flag with one situation. If
            // every flag is false, the resulting list is empty. The literals must match the
            // strings assigned in atribuiSituacaoDaCompra exactly.
            var requisicoesFiltradas = requisicoes.Itens.Where(item => 
            filtro.IsConsiderarComprasNaoIniciadas && item.SituacaoDaCompra == "Não iniciada"
            || filtro.IsConsiderarComprasEmAndamento && item.SituacaoDaCompra == "Em andamento"
            || filtro.IsConsiderarComprasConcluidas && item.SituacaoDaCompra == "Concluída"
            || filtro.IsConsiderarComprasEncerradas && item.SituacaoDaCompra == "Encerrada");

            requisicoes.Itens = requisicoesFiltradas.ToList();
        }

        private void filtraRequisicoesPorSituacaoDaEntrega()
        {
            // Runs after the purchase filter when both are enabled, so an entry must pass both
            // filters to remain.
            var requisicoesFiltradas = requisicoes.Itens.Where(item => 
            filtro.IsConsiderarEntregasNaoIniciadas && item.SituacaoDaEntrega == "Não iniciada"
            || filtro.IsConsiderarEntregasEmAndamento && item.SituacaoDaEntrega == "Em andamento"
            || filtro.IsConsiderarEntregasConcluidas && item.SituacaoDaEntrega == "Concluída"
            || filtro.IsConsiderarEntregasEncerradas && item.SituacaoDaEntrega == "Encerrada");

            requisicoes.Itens = requisicoesFiltradas.ToList();
        }
    }
}
