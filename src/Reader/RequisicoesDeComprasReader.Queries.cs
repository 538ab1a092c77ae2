using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
    public partial class RequisicoesDeComprasReader
    {
        /// <summary>
        /// Loads the requisitions dated within the filter's period, in id order, with the item
        /// counters the status steps read: an item is unapproved (not received) at quantity 0 and
        /// fully approved (received) once that quantity reaches the requested one.
        /// </summary>
        private void carregaRequisicoes()
        {
            var inicio = filtro.DataInicial.Date;
            var fimExclusivo = filtro.DataFinal.Date.AddDays(1);

            requisicoes.Itens = (from requisicao in Db.GetTable<RequisicaoDeCompraEntity>()
                                 where requisicao.Data >= inicio && requisicao.Data < fimExclusivo
                                 let itens = Db.GetTable<ItemDeRequisicaoDeCompraEntity>().Where(item => item.IdRequisicaoDeCompra == requisicao.Id)
                                 orderby requisicao.Id
                                 select new RequisicoesDeComprasDTO.RequisicaoDTO
                                 {
                                     IdRequisicao = requisicao.Id,
                                     Data = requisicao.Data,
                                     IdEmpresa = requisicao.IdEmpresa,
                                     IdUsuario = requisicao.IdUsuario,
                                     IsCompraEncerradaManualmente = requisicao.IsCompraEncerradaManualmente,
                                     NumeroDeItens = itens.Count(),
                                     NumeroDeItensNaoAprovados = itens.Count(item => item.QuantidadeAprovada == 0),
                                     NumeroDeItensTotalmenteAprovados = itens.Count(item => item.QuantidadeAprovada >= item.Quantidade),
                                     NumeroDeItensNaoRecebidos = itens.Count(item => item.QuantidadeRecebida == 0),
                                     NumeroDeItensTotalmenteRecebidos = itens.Count(item => item.QuantidadeRecebida >= item.Quantidade)
                                 }).ToList();
        }

        /// <summary>
        /// Gives each loaded requisition the descriptions of its linked fixed-asset items, in id order.
        /// </summary>
        private void carregaItensDeImobilizadoVinculados()
        {
            if (!requisicoes.Itens.Any())
            {
                return;
            }

            var idsRequisicoes = requisicoes.Itens.Select(i => i.IdRequisicao).ToList();

            var itensVinculados = Db.GetTable<ItemDeImobilizadoVinculadoEntity>()
                .Where(item => idsRequisicoes.Contains(item.IdRequisicaoDeCompra))
                .OrderBy(item => item.Id)
                .ToLookup(item => item.IdRequisicaoDeCompra, item => item.Descricao);

            foreach (var requisicao in requisicoes.Itens)
            {
                requisicao.ItensDeImobilizadoVinculados = itensVinculados[requisicao.IdRequisicao].ToList();
            }
        }
    }
}
