/*
 * Serves browsing of quote maps by creation date. ListaArvore builds a year-to-month tree from the
 * distinct creation dates, and ListaMapasDoAno and ListaMapasDoMes return the maps of a chosen
 * year or month. Both listings share QueryMapas, which left-joins each map to its requisition to
 * read the requester's name. Both order by creation date and then id, so maps created at the same
 * moment come out in a stable order.
 */
using DataAccess.Entity;
using DataTransfer.DTO;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Reader
{
    public class MapasDeCotacoesReader : BasicReader
    {
        /// <summary>
        /// The left join keeps maps that have no matching requisition in the listings instead of
        /// dropping them.
        /// </summary>
        private IQueryable<MapasDeCotacoesDTO.MapaDTO> QueryMapas
        {
            get
            {
                return from mapa in Db.GetTable<MapaDeCotacoesEntity>()
                       join requisicoes in Db.GetTable<RequisicaoDeCompraEntity>() on mapa.IdRequisicao equals requisicoes.Id into g
                       from requisicao in g.DefaultIfEmpty()
                       select new MapasDeCotacoesDTO.MapaDTO()
                       {
                           DataDeCriacao = mapa.DataDeCriacao,
                           Id = mapa.Id,
                           IdRequisicao = mapa.IdRequisicao,
                           NomeDoSolicitante = requisicao.NomeDoSolicitante,
                           Titulo = mapa.Titulo
                       };
            }
        }

        public ArvoreDeMapasDeCotacoesDTO ListaArvore()
        {
            // Sorting by creation date keeps equal years and months next to each other, which the
            // loop below relies on to open each year and month node only once. The sort follows
            // Distinct, which keeps no order.
            List<System.DateTime> datasMapas = (from mapa in Db.GetTable<MapaDeCotacoesEntity>()
                                                select mapa.DataDeCriacao).Distinct().OrderBy(data => data).ToList();
            ArvoreDeMapasDeCotacoesDTO arvore = new ArvoreDeMapasDeCotacoesDTO();
            arvore.Anos = new List<ArvoreDeMapasDeCotacoesDTO.NodeAno>();
            // ano and mes hold the nodes being filled; a new node opens only when a date's year or
            // month differs from the node currently open.
            ArvoreDeMapasDeCotacoesDTO.NodeAno ano = null;
            ArvoreDeMapasDeCotacoesDTO.NodeMes mes = null;
            foreach (System.DateTime dt in datasMapas)
            {
                if (ano == null || ano.Ano != dt.Year)
                {
                    ano = new ArvoreDeMapasDeCotacoesDTO.NodeAno();
                    ano.Ano = dt.Year;
                    ano.Meses = new List<ArvoreDeMapasDeCotacoesDTO.NodeMes>();
                    arvore.Anos.Add(ano);
                    // Resetting mes makes a new year open its own month node even when the month
                    // number repeats, e.g. December of one year followed by December of the next;
                    // without it the second December would not be added.
                    mes = null;
                }
                // Maps created on different days of the same month give several distinct dates,
                // but only the first of them opens the month node.
                if (mes == null || mes.Mes != dt.Month)
                {
                    mes = new ArvoreDeMapasDeCotacoesDTO.NodeMes();
                    mes.Mes = dt.Month;
                    ano.Meses.Add(mes);
                }
            }
            return arvore;
        }

        public MapasDeCotacoesDTO ListaMapasDoAno(int ano)
        {
            // A year with no maps yields a report whose Mapas is an empty list, not null.
            var consulta = (from mapa in QueryMapas
                                where mapa.DataDeCriacao.Year == ano
                                orderby mapa.DataDeCriacao, mapa.Id
                                select mapa);
            MapasDeCotacoesDTO relatorio = new MapasDeCotacoesDTO();
            relatorio.Mapas = consulta.ToList();
            return relatorio;

        }
        public MapasDeCotacoesDTO ListaMapasDoMes(int ano, int mes)
        {
            // Filters on both year and month, so month 3 of one year never mixes in maps from
            // month 3 of another year.
            var consulta = (from mapa in QueryMapas
                            where (mapa.DataDeCriacao.Year == ano && mapa.DataDeCriacao.Month == mes)
                            orderby mapa.DataDeCriacao, mapa.Id
                            select mapa);
            MapasDeCotacoesDTO relatorio = new MapasDeCotacoesDTO();
            relatorio.Mapas = consulta.ToList();
            return relatorio;

        }
    }
}
