/*
 * Builds one quote map by id: it reads the map with its optional requisition, its suppliers in
 * Sequencia order and its quotations, then fills each quotation with one price per supplier. All
 * prices for the map's quotations come from a single query and are matched by quotation and
 * supplier. As a result, every quotation's Precos list follows the supplier order, and an empty
 * price stands where none was stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Constants;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
    public partial class MapaDeCotacoesReader : BasicReader
    {
        /// <summary>
        /// Left join: a map whose IdRequisicao matches no requisition is still returned, with
        /// Requisicao set to null instead of the row being dropped.
        /// </summary>
        private IQueryable<MapaDeCotacoesDTO> QueryMapas
        {
            get
            {
                return from mapa in Db.GetTable<MapaDeCotacoesEntity>()
                       join requisicoes in Db.GetTable<RequisicaoDeCompraEntity>() on mapa.IdRequisicao equals requisicoes.Id into g
                       from requisicao in g.DefaultIfEmpty()
                       select new MapaDeCotacoesDTO()
                       {
                           DataDeCriacao = mapa.DataDeCriacao,
                           Id = mapa.Id,
                           Requisicao = requisicao == null ? null : new MapaDeCotacoesDTO.RequisicaoDTO() { Data = requisicao.Data, IdEmpresa = requisicao.IdEmpresa, Id = requisicao.Id, NomeDoSolicitante = requisicao.NomeDoSolicitante },
                           TimeStamp = mapa.TimeStamp,
                           Titulo = mapa.Titulo
                       };
            }
        }

        /// <summary>
        /// Projects every stored price row; ConsultaMapa narrows it to the quotations of one map.
        /// </summary>
        public IQueryable<MapaDeCotacoesDTO.PrecoDTO> QueryPrecos
        {
            get
            {
                return from preco in Db.GetTable<PrecoDeCotacaoEntity>()
                       select new MapaDeCotacoesDTO.PrecoDTO
                       {
                           Desconto = preco.Desconto,
                           Frete = preco.Frete,
                           Icms = preco.Icms,
                           IdCotacao = preco.IdCotacao,
                           IdFornecedor = preco.IdFornecedor,
                           Ipi = preco.Ipi,
                           OutrasDespesas = preco.OutrasDespesas,
                           Preco = preco.Preco,
                           Quantidade = preco.Quantidade,
                           Seguro = preco.Seguro,
                           ValorUnitario = preco.ValorUnitario
                       };
            }
        }

        public MapaDeCotacoesDTO ConsultaMapa(int idMapa)
        {
            MapaDeCotacoesDTO mapa = QueryMapas.FirstOrDefault(r => r.Id == idMapa);
            if (mapa == null)
                return null;

            mapa.Fornecedores = QueryFornecedores.Where(f => f.IdMapa == mapa.Id).OrderBy(f => f.Sequencia).ToList();
            mapa.Cotacoes = QueryCotacoes.Where(c => c.IdMapa == mapa.Id).ToList();

            IEnumerable<int> idsCotacoes = mapa.Cotacoes.Select(c => c.Id);

            // ToList runs the query before ToDictionary builds the index in memory. The key is the
            // pair of quotation id and supplier id, so two stored rows with the same pair make
            // ToDictionary throw. For example, quotations 7 and 8 with suppliers 3 and 5 give at
            // most four keys.
            var precos = QueryPrecos.Where(p => idsCotacoes.Contains(p.IdCotacao)).ToList().ToDictionary(p => new { p.IdCotacao, p.IdFornecedor });
            foreach (var cotacao in mapa.Cotacoes)
            {
                cotacao.Precos = new List<MapaDeCotacoesDTO.PrecoDTO>();
                foreach (var fornecedor in mapa.Fornecedores)
                {
                    var key = new { IdCotacao = cotacao.Id, IdFornecedor = fornecedor.IdFornecedor };
                    // A supplier with no stored price for this quotation gets a new PrecoDTO
                    // carrying only the two ids. This way each quotation holds exactly as many
                    // prices as the map has suppliers, in the same order, and index i in Precos
                    // matches Fornecedores[i].
                    MapaDeCotacoesDTO.PrecoDTO preco = !precos.ContainsKey(key) ? new MapaDeCotacoesDTO.PrecoDTO { IdCotacao = cotacao.Id, IdFornecedor = fornecedor.IdFornecedor } : precos[key];
                    cotacao.Precos.Add(preco);
                }
            }
            return mapa;
        }
    }
}
