/*
 * Repository contract for MapaDeCotacoesBO and its nested FornecedorBO, CotacaoBO and PrecoBO: one
 * query per level for composing reads, plus list, lookup, save and delete of whole maps.
 */
using System.Collections.Generic;
using System.Linq;
using Domain.Compras;

namespace Domain.interfaces
{
    public interface IMapaDeCotacoesRepository
    {
        IQueryable<MapaDeCotacoesBO> QueryMapas { get; }
        IQueryable<MapaDeCotacoesBO.FornecedorBO> QueryFornecedores { get; }
        IQueryable<MapaDeCotacoesBO.CotacaoBO> QueryCotacoes { get; }
        IQueryable<MapaDeCotacoesBO.PrecoBO> QueryPrecos { get; }
        List<MapaDeCotacoesBO> ListaMapas();
        MapaDeCotacoesBO ConsultaMapa(int idMapa);
        void SalvaMapa(MapaDeCotacoesBO mapa);
        void ExcluiMapa(int idMapa);
    }
}
