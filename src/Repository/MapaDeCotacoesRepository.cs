/*
 * Maps a quotation map and its child rows (suppliers, quotations and their prices) between
 * data-context tables and the business objects in Domain.Compras. The four Query properties
 * project each table into its BO type as deferred queries, so callers' filters are still part of
 * the query sent to the database. ConsultaMapa loads one map with all of its children, and
 * SalvaMapa writes a whole BO graph back through private save steps that run in a fixed order.
 * Every save step compares the BO collections with the rows already stored: it queues inserts for
 * new items, updates matched rows, and queues deletes for rows no longer present.
 */
namespace DataAccess.Repository
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Domain.Compras;
    using Domain.interfaces;

    using KeyCotacoes = Par<int, int>;
    using Entity = DataAccess.Entity;

    public class MapaDeCotacoesRepository : RepositoryBase, IMapaDeCotacoesRepository
    {
        #region IMapaDeCotacoesRepository Membros

        /// <summary>
        /// Deferred projection of the map table; nothing runs until the query is enumerated, as in
        /// ListaMapas or ConsultaMapa.
        /// </summary>
        public IQueryable<MapaDeCotacoesBO> QueryMapas
        {
            get
            {                
                return from mapa in Db.GetTable<Entity.MapaDeCotacoesEntity>()
                       select new MapaDeCotacoesBO
                       {
                           DataDeCriacao = mapa.DataDeCriacao,
                           Id = mapa.Id,
                           IdRequisicao = mapa.IdRequisicao,
                           TimeStamp = mapa.TimeStamp,
                           Titulo = mapa.Titulo
                       };
            }
        }

        public IQueryable<MapaDeCotacoesBO.FornecedorBO> QueryFornecedores
        {
            get
            {                
                return from fornecedor in Db.GetTable<Entity.FornecedorDeMapaDeCotacaoEntity>()
                       select new MapaDeCotacoesBO.FornecedorBO
                       {
                           Id = fornecedor.Id,
                           IdFornecedor = fornecedor.IdFornecedor,
                           IdMapa = fornecedor.IdMapa,
                           NomeDoContato = fornecedor.NomeDoContato,
                           Sequencia = fornecedor.Sequencia,
                           TimeStamp = fornecedor.TimeStamp
                       };
            }
        }

        public IQueryable<MapaDeCotacoesBO.CotacaoBO> QueryCotacoes
        {
            get
            {
                return from cotacao in Db.GetTable<Entity.CotacaoEntity>()
                       select new MapaDeCotacoesBO.CotacaoBO
                       {
                           Discriminacao = cotacao.Discriminacao,
                           Id = cotacao.Id,
                           IdItemDeEstoque = cotacao.IdItemDeEstoque,
                           IdItemDeRequisicao = cotacao.IdItemDeRequisicao,
                           IdMapa = cotacao.IdMapa,
                           IdUnidadeDeMedida = cotacao.IdUnidadeDeMedida,
                           Quantidade = cotacao.Quantidade,
                           TimeStamp = cotacao.TimeStamp
                       };
            }
        }

        public IQueryable<MapaDeCotacoesBO.PrecoBO> QueryPrecos
        {
            get
            {
                return from preco in Db.GetTable<Entity.PrecoDeCotacaoEntity>()
                       select new MapaDeCotacoesBO.PrecoBO
                       {
                           Desconto = preco.Desconto,
                           Frete = preco.Frete,
                           Icms = preco.Icms,
                           Id = preco.Id,
                           IdCotacao = preco.IdCotacao,
                           IdFornecedor = preco.IdFornecedor,
                           Ipi = preco.Ipi,
                           Preco = preco.Preco,
                           Quantidade = preco.Quantidade,
                           OutrasDespesas = preco.OutrasDespesas,
                           Seguro = preco.Seguro,
                           TimeStamp = preco.TimeStamp,
                           ValorUnitario = preco.ValorUnitario
                       };
            }
        }

        public List<MapaDeCotacoesBO> ListaMapas()
        {
            return this.QueryMapas.ToList();
        }

        /// <summary>
        /// Returns null when no map has this id; otherwise the map comes back with its suppliers,
        /// quotations and prices attached.
        /// </summary>
        public MapaDeCotacoesBO ConsultaMapa(int idMapa)
        {            
            var mapa = (from m in this.QueryMapas
                       where m.Id == idMapa
                       select m).FirstOrDefault();

            if (mapa == null)
                return null;

            // Suppliers are ordered by Sequencia, so the BO receives them in their stored display
            // order.
            mapa.AdicionaFornecedores(from f in this.QueryFornecedores
                                      where f.IdMapa == mapa.Id
                                      orderby f.Sequencia
                                      select f);

            mapa.AdicionaCotacoes(from c in this.QueryCotacoes
                                  where c.IdMapa == mapa.Id
                                  select c);

            // Deferred over the quotations just added to mapa, so it yields their ids when the
            // price query below is built.
            var idsCotacoes = from c in mapa.Cotacoes
                              select c.Id;

            // All prices for the map are fetched in one query and then grouped by quotation id.
            // For example, quotations 7 and 9 with prices on 7 only give a lookup holding just key
            // 7.
            var precos = (from p in this.QueryPrecos
                          where idsCotacoes.Contains(p.IdCotacao)
                          select p).ToLookup(p => p.IdCotacao);


            foreach (var cotacao in mapa.Cotacoes)
            {                
                // A lookup returns an empty sequence for a missing key, so a quotation with no
                // prices (9 in the example) receives an empty set rather than an error.
                cotacao.AdicionaPrecos(precos[cotacao.Id]);
            }

            return mapa;
        }

        /// <summary>
        /// The order matters: salvaMapa assigns the map id that the supplier and quotation steps
        /// copy into IdMapa, and salvaCotacoes assigns the quotation ids that salvaPrecos copies
        /// into IdCotacao. Nothing here submits the queued changes.
        /// </summary>
        public void SalvaMapa(MapaDeCotacoesBO mapa)
        {
            salvaMapa(mapa);
            salvaFornecedores(mapa);
            salvaCotacoes(mapa);
            salvaPrecos(mapa);
        }

        /// <summary>
        /// Throws when the id is unknown. Only the map row is queued for deletion in this method.
        /// </summary>
        public void ExcluiMapa(int idMapa)
        {
            var mapas = Db.GetTable<Entity.MapaDeCotacoesEntity>();
            var entity = (from m in mapas
                          where m.Id == idMapa
                          select m).FirstOrDefault();

            if (entity == null)
                throw new Exception("Mapa não encontrado!");

            mapas.DeleteOnSubmit(entity);
        }

        #endregion

        #region Métodos privados

        private void salvaMapa(MapaDeCotacoesBO mapa)
        {
            var mapas = Db.GetTable<Entity.MapaDeCotacoesEntity>();
            // An Id of 0 marks a map that has not been stored yet; it gets a fresh id, and adapta
            // copies that id into the new entity.
            if (mapa.Id == 0)
            {
                mapa.Id = IdProvider.NextId<Entity.MapaDeCotacoesEntity>();
                var entity = new Entity.MapaDeCotacoesEntity();
                adapta(mapa, entity);
                entity.PropertyChanged += mapa.EntityChanged;
                mapas.InsertOnSubmit(entity);
            }
            else
            {
                var entity = (from m in mapas
                              where m.Id == mapa.Id
                              select m).FirstOrDefault();

                // A nonzero Id with no matching row is treated as an error instead of being
                // inserted.
                if (entity == null)
                    throw new Exception("Mapa não encontrado!");

                adapta(mapa, entity);
                // Removing the handler before adding it keeps a single subscription when the same
                // map is saved again. Removing a handler that is not attached does nothing.
                entity.PropertyChanged -= mapa.EntityChanged;
                entity.PropertyChanged += mapa.EntityChanged;
            }
        }

        private void salvaFornecedores(MapaDeCotacoesBO mapa)
        {
            var fornecedores = Db.GetTable<Entity.FornecedorDeMapaDeCotacaoEntity>();
            // Existing rows are keyed by supplier id, not by row Id, so at most one row per
            // supplier is expected for a map. A repeated IdFornecedor among the stored rows makes
            // ToDictionary throw.
            var entities = (from f in fornecedores
                            where f.IdMapa == mapa.Id
                            select f).ToDictionary(f => f.IdFornecedor);

            foreach (var bo in mapa.Fornecedores)
            {
                bo.IdMapa = mapa.Id;
                // Matching is by supplier id. If two BOs share supplier 5, the first one takes and
                // removes the stored row, and the second one is then inserted as a new row.
                if (!entities.ContainsKey(bo.IdFornecedor))
                {
                    bo.Id = IdProvider.NextId<Entity.FornecedorDeMapaDeCotacaoEntity>();
                    // The supplier adapta does not set Id, so it is set here in the initializer.
                    var entity = new Entity.FornecedorDeMapaDeCotacaoEntity
                                     {
                                         Id = bo.Id
                                     };
                    adapta(bo, entity);
                    entity.PropertyChanged += bo.EntityChanged;                    
                    fornecedores.InsertOnSubmit(entity);                    
                }
                else
                {                    
                    var entity = entities[bo.IdFornecedor];
                    // Removing each matched row leaves only rows with no BO, and those rows are
                    // deleted after the loop.
                    entities.Remove(bo.IdFornecedor);
                    adapta(bo, entity);
                    entity.PropertyChanged -= bo.EntityChanged;
                    entity.PropertyChanged += bo.EntityChanged;
                }                
            }            

            if (entities.Any())
                fornecedores.DeleteAllOnSubmit(entities.Values);
        }

        private void salvaCotacoes(MapaDeCotacoesBO mapa)
        {
            var cotacoes = Db.GetTable<Entity.CotacaoEntity>();
            // Unlike suppliers, quotations are matched by their own row Id.
            var entities = (from c in cotacoes
                            where c.IdMapa == mapa.Id
                            select c).ToDictionary(c => c.Id);

            foreach (var bo in mapa.Cotacoes)
            {
                bo.IdMapa = mapa.Id;
                // Id 0 means a new quotation. Its id is assigned before salvaPrecos reads the
                // quotation ids.
                if (bo.Id == 0)
                {
                    bo.Id = IdProvider.NextId<Entity.CotacaoEntity>();
                    var entity = new Entity.CotacaoEntity();
                    adapta(bo, entity);
                    entity.PropertyChanged += bo.EntityChanged;
                    cotacoes.InsertOnSubmit(entity);
                    
                }
                else
                {
                    // A nonzero id that is missing from this map's rows aborts the save with an
                    // exception. Any BOs already processed keep the ids assigned to them.
                    if (!entities.ContainsKey(bo.Id))
                        throw new Exception(string.Format("Cotação {0} não encontrada!", bo.Id));
 
                    var entity = entities[bo.Id];
                    entities.Remove(bo.Id);
                    adapta(bo, entity);
                    entity.PropertyChanged -= bo.EntityChanged;
                    entity.PropertyChanged += bo.EntityChanged;                   
                }
            }

            // Quotations removed from the BO are deleted. This step does not delete their price
            // rows.
            if (entities.Any())
                cotacoes.DeleteAllOnSubmit(entities.Values);
        }

        private void salvaPrecos(MapaDeCotacoesBO mapa)
        {
            var precos = Db.GetTable<Entity.PrecoDeCotacaoEntity>();
            // Runs after salvaCotacoes, so newly assigned quotation ids are included. Those
            // quotations have no stored prices yet, so every price under them is inserted.
            var idsCotacoes = mapa.Cotacoes.Select(c => c.Id).ToList();
            // Prices are identified by the pair (quotation id, supplier id). Only prices of
            // quotations still in the BO are loaded, so prices of removed quotations are not
            // touched here.
            var entities = (from p in precos
                            where idsCotacoes.Contains(p.IdCotacao)
                            select p).ToDictionary(p => new KeyCotacoes(p.IdCotacao, p.IdFornecedor));

            foreach (var cotacao in mapa.Cotacoes)
            {
                foreach (var bo in cotacao.Precos)
                {
                    // Links the price to its quotation's current id, including one assigned a
                    // moment earlier in salvaCotacoes.
                    bo.IdCotacao = cotacao.Id;
                    if (!entities.ContainsKey(new KeyCotacoes(bo.IdCotacao, bo.IdFornecedor)))
                    {                        
                        // A pair that is not stored yet, such as (12, 5), gets a new row with a
                        // fresh id.
                        bo.Id = IdProvider.NextId<Entity.PrecoDeCotacaoEntity>();
                        var entity = new Entity.PrecoDeCotacaoEntity();
                        adapta(bo, entity);                        
                        entity.PropertyChanged += bo.EntityChanged;
                        precos.InsertOnSubmit(entity);
                    }
                    else
                    {
                        var entity = entities[new KeyCotacoes(bo.IdCotacao, bo.IdFornecedor)];
                        entities.Remove(new KeyCotacoes(bo.IdCotacao, bo.IdFornecedor));
                        // The BO takes the stored row's id, so a price matched only by its pair
                        // ends up carrying the id of the row it updates.
                        bo.Id = entity.Id;
                        adapta(bo, entity);
                        entity.PropertyChanged -= bo.EntityChanged;
                        entity.PropertyChanged += bo.EntityChanged;
                    }                    
                }
                
                
            }

            // Stored pairs that no quotation still lists are deleted. For example, if (12, 5) and
            // (12, 6) are stored and the BO lists only supplier 5, row (12, 6) is removed.
            if (entities.Any())
                precos.DeleteAllOnSubmit(entities.Values);
        }

        /// <summary>
        /// Copies the BO fields onto the entity, including Id, which is how a new map entity gets
        /// the id assigned in salvaMapa. TimeStamp is passed to Copia instead of being assigned.
        /// </summary>
        private void adapta(MapaDeCotacoesBO bo, Entity.MapaDeCotacoesEntity entity)
        {            
            entity.DataDeCriacao = bo.DataDeCriacao;
            entity.Id = bo.Id;
            entity.IdRequisicao = bo.IdRequisicao;
            entity.Titulo = bo.Titulo;
            Copia(bo.TimeStamp, entity.TimeStamp);            
        }

        /// <summary>
        /// Does not copy Id. New supplier entities get their Id from the initializer in
        /// salvaFornecedores, and existing ones keep their stored Id.
        /// </summary>
        private void adapta(MapaDeCotacoesBO.FornecedorBO bo, Entity.FornecedorDeMapaDeCotacaoEntity entity)
        {            
            entity.IdFornecedor = bo.IdFornecedor;
            entity.IdMapa = bo.IdMapa;            
            entity.NomeDoContato = bo.NomeDoContato;
            entity.Sequencia = bo.Sequencia;
            Copia(bo.TimeStamp, entity.TimeStamp);            
        }

        /// <summary>
        /// Copies Id as well, which is how a new quotation entity gets the id assigned in
        /// salvaCotacoes.
        /// </summary>
        private void adapta(MapaDeCotacoesBO.CotacaoBO bo, Entity.CotacaoEntity entity)
        {
            entity.Discriminacao = bo.Discriminacao;
            entity.Id = bo.Id;
            entity.IdItemDeEstoque = bo.IdItemDeEstoque;
            entity.IdItemDeRequisicao = bo.IdItemDeRequisicao;
            entity.IdMapa = bo.IdMapa;
            entity.IdUnidadeDeMedida = bo.IdUnidadeDeMedida;
            entity.Quantidade = bo.Quantidade;
            Copia(bo.TimeStamp, entity.TimeStamp);            
        }

        /// <summary>
        /// Copies Id, which salvaPrecos has already set either to a fresh id or to the matched
        /// row's id.
        /// </summary>
        private void adapta(MapaDeCotacoesBO.PrecoBO bo, Entity.PrecoDeCotacaoEntity entity)
        {
            entity.Id = bo.Id;
            entity.IdCotacao = bo.IdCotacao;
            entity.IdFornecedor = bo.IdFornecedor;
            entity.Preco = bo.Preco;
            entity.Quantidade = bo.Quantidade;
            entity.Desconto = bo.Desconto;
            entity.Frete = bo.Frete;
            entity.Icms = bo.Icms;
            entity.Ipi = bo.Ipi;
            entity.OutrasDespesas = bo.OutrasDespesas;
            entity.Seguro = bo.Seguro;
            entity.ValorUnitario = bo.ValorUnitario;
            Copia(bo.TimeStamp, entity.TimeStamp);            
        }

        #endregion        
    }
}
