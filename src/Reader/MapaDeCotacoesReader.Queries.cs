/*
 * Exposes two unfiltered queries for quotation maps. The first gives the suppliers of each map,
 * with contact name and Sequencia. The second gives the quotation lines, each tied to a
 * requisition item, a stock item and a unit of measure. Both carry IdMapa, the key that brings a
 * map's suppliers and lines together.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
    public partial class MapaDeCotacoesReader
    {
        public IQueryable<MapaDeCotacoesDTO.FornecedorDTO> QueryFornecedores
        {
            get
            {
                // Sequencia is projected but not applied as an order, so suppliers come back
                // unordered.
                return from fornecedor in Db.GetTable<FornecedorDeMapaDeCotacaoEntity>()
                       select new MapaDeCotacoesDTO.FornecedorDTO
                       {
                           IdFornecedor = fornecedor.IdFornecedor,
                           IdMapa = fornecedor.IdMapa,
                           NomeDoContato = fornecedor.NomeDoContato,
                           Sequencia = fornecedor.Sequencia
                       };
            }
        }

        public IQueryable<MapaDeCotacoesDTO.CotacaoDTO> QueryCotacoes
        {
            get
            {
                return from cotacao in Db.GetTable<CotacaoEntity>()
                       select new MapaDeCotacoesDTO.CotacaoDTO
                       {
                           Discriminacao = cotacao.Discriminacao,
                           Id = cotacao.Id,
                           IdItemDeEstoque = cotacao.IdItemDeEstoque,
                           IdItemDeRequisicao = cotacao.IdItemDeRequisicao,
                           IdMapa = cotacao.IdMapa,
                           IdUnidadeDeMedida = cotacao.IdUnidadeDeMedida,
                           Quantidade = cotacao.Quantidade
                       };
            }
        }
    }
}
