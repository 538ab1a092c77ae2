/*
 * Reads packing technical sheets ("fichas") together with their product, the product's unit of
 * measure and their component items. It does this through two composable queries, one for sheet
 * headers and one for items. The public methods filter the header query, run it, then fetch items
 * and attach them to each sheet's Itens list. Item rows carry no sheet ID of their own, so each
 * method re-joins the item entity table on item Id to learn which sheet an item belongs to.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using DataAccess.Repository;
using DataTransfer.DTO;

namespace DataAccess.Reader {
    public class FichaTecnicaPackingReader : RepositoryBase {
        /// <summary>
        /// Inner joins sheet to product and product to unit, so a sheet whose product or unit row
        /// is missing is dropped. The query stays deferred, letting callers add Where clauses that
        /// run in the database.
        /// </summary>
        public IQueryable<FichaTecnicaPackingDTO> QueryFichas {
            get {
                return    Db.GetTable<FichaTecnicaPackingEntity>()
                        . Join ( Db.GetTable<ItemDeEstoqueEntity>()
                               , ficha => ficha.IdProduto
                               , produto => produto.Id
                               , (ficha, produto) => new { ficha, produto }
                               )
                        . Join ( Db.GetTable<UnidadeDeMedidaEntity>()
                               , h => h.produto.IdUnidade
                               , unidade => unidade.Id
                               , (h, unidade) => new FichaTecnicaPackingDTO {
                                        Id = h.ficha.Id,
                                        TimeStamp = h.ficha.TimeStamp,
                                        Descricao = h.ficha.Descricao,
                                        PesoLiquido = h.ficha.PesoLiquido,
                                        Produto = new FichaTecnicaPackingDTO.ItemDeEstoqueDTO {
                                                    Id = h.produto.Id,
                                                    Nome = h.produto.Nome,
                                                    UnidadeDeMedida = new FichaTecnicaPackingDTO.UnidadeDeMedidaDTO {
                                                                Id = unidade.Id,
                                                                Abreviatura = unidade.Abreviatura
                                                        }
                                        }
                                 }
                               );
            }
        }

        /// <summary>
        /// Same join shape as QueryFichas, but per item row, and it projects no sheet ID. Callers
        /// must join back to the item entity table on Id to group items by sheet.
        /// </summary>
        public IQueryable<FichaTecnicaPackingDTO.ItemDTO> QueryItens {
            get {
                return    Db.GetTable<ItemDeFichaTecnicaPackingEntity>()
                        . Join ( Db.GetTable<ItemDeEstoqueEntity>()
                                , item => item.IdItemDeEstoque
                                , produto => produto.Id
                                , (item, produto) => new { item, produto }
                                )
                        . Join ( Db.GetTable<UnidadeDeMedidaEntity>()
                                , h => h.produto.IdUnidade
                                , unidade => unidade.Id
                                , (h, unidade) => new FichaTecnicaPackingDTO.ItemDTO {
                                        Id = h.item.Id,
                                        Quantidade = h.item.Quantidade,
                                        ItemDeEstoque = new FichaTecnicaPackingDTO.ItemDeEstoqueDTO {
                                                    Id = h.produto.Id,
                                                    Nome = h.produto.Nome,
                                                    UnidadeDeMedida = new FichaTecnicaPackingDTO.UnidadeDeMedidaDTO {
                                                            Id = unidade.Id,
                                                            Abreviatura = unidade.Abreviatura
                                                    }
                                        }
                                  }
                                );
            }
        }

        /// <summary>
        /// Runs one query for all sheets and one for all items, then groups the items in memory
        /// instead of querying once per sheet.
        /// </summary>
        public List<FichaTecnicaPackingDTO> ListaFichasTecnicas() {
            // Obtém as fichas técnicas
            List<FichaTecnicaPackingDTO> fichas = QueryFichas.ToList();

            // Obtém os itens do banco, mapeia pelo ID da ficha e realiza
            // um "Lookup" para agrupar pelo ID da ficha técnica
            ILookup<int, FichaTecnicaPackingDTO.ItemDTO> itens = (from i in QueryItens
                join ift in Db.GetTable<ItemDeFichaTecnicaPackingEntity>() on i.Id equals ift.Id
                select new { ift.IdFichaTecnica, Item = i })
                    .ToLookup(x => x.IdFichaTecnica, x => x.Item);

            // Associa os itens a cada ficha
            fichas.ForEach(f => f.Itens = itens[f.Id].ToList());

            return fichas;
        }

        /// <summary>
        /// Only the sheet query is filtered by product. The item query loads items of every sheet,
        /// and items of other products' sheets are simply never looked up.
        /// </summary>
        public List<FichaTecnicaPackingDTO> ListaFichasTecnicasPeloProduto(int idProduto) {
            // Obtém as fichas técnicas do produto
            List<FichaTecnicaPackingDTO> fichas = QueryFichas.Where(f => f.Produto.Id == idProduto).ToList();

            // Consulta e agrupa os itens de todas as fichas
            ILookup<int, FichaTecnicaPackingDTO.ItemDTO> itens = (from i in QueryItens
                join ift in Db.GetTable<ItemDeFichaTecnicaPackingEntity>() on i.Id equals ift.Id
                select new { ift.IdFichaTecnica, Item = i })
                    .ToLookup(x => x.IdFichaTecnica, x => x.Item);

            // Associa os itens a cada ficha
            fichas.ForEach(f => f.Itens = itens[f.Id].ToList()
            );

            return fichas;
        }

        public FichaTecnicaPackingDTO ConsultaFichaTecnica(int idFicha) {
            // Returns null both when no sheet has this ID and when the product or unit join drops
            // it.
            FichaTecnicaPackingDTO ficha = QueryFichas.Where(f => f.Id == idFicha).FirstOrDefault();
            if (ficha == null)
                return null;

            // The Any subquery keeps only items whose entity row points at this sheet. Unlike the
            // list methods, these items are ordered by Id.
            ficha.Itens = QueryItens
                    .Where(i => Db.GetTable<ItemDeFichaTecnicaPackingEntity>().Any(x => x.Id == i.Id && x.IdFichaTecnica == idFicha))
                    .OrderBy(i => i.Id)
                    .ToList();

            return ficha;
        }

        public FichaTecnicaPackingDTO ConsultaFichaTecnicaPelaDescricao(string descricao) {
            // Matches the whole description exactly. With no OrderBy, which of several sheets
            // sharing a description comes back is left to the database.
            IQueryable<FichaTecnicaPackingDTO> queryFichas = QueryFichas.Where(f => f.Descricao == descricao);

            FichaTecnicaPackingDTO ficha = queryFichas.FirstOrDefault();
            if (ficha == null)
                return null;

            // Reads ficha.Id when the query runs at ToList, after the null check above has passed.
            ficha.Itens = QueryItens
                    .Where(i => Db.GetTable<ItemDeFichaTecnicaPackingEntity>().Any(x => x.Id == i.Id && x.IdFichaTecnica == ficha.Id))
                    .OrderBy(i => i.Id)
                    .ToList();

            return ficha;
        }

        public List<FichaTecnicaPackingDTO> ListaFichasTecnicasDaOrdem(int idOrdem) {
            // An order holds up to three sheet slots, read together as one nullable array. The
            // array is null when no order has this ID.
            int?[] idsFichaTecnica = Db.GetTable<OrdemDeProducaoPackingEntity>()
                    .Where(op => op.Id == idOrdem)
                    .Select( op => new int?[] { op.IdFichaTecnica1, op.IdFichaTecnica2, op.IdFichaTecnica3 })
                    .FirstOrDefault();

            if (idsFichaTecnica == null)
                return new List<FichaTecnicaPackingDTO>();

            // Drops empty or non-positive slots and repeats. Example: {5, null, 5} gives [5], and
            // {0, null, null} gives an empty array, which returns early.
            int[] ids = idsFichaTecnica.Where(x => x.HasValue && x.Value > 0).Select(x => x.Value).Distinct().ToArray();
            if (ids.Length == 0)
                return new List<FichaTecnicaPackingDTO>();

            // Obtém as fichas técnicas
            List<FichaTecnicaPackingDTO> fichas = QueryFichas.Where(f => ids.Contains(f.Id)).ToList();

            // Obtém os itens do banco, mapeia pelo ID da ficha e realiza
            // um "Lookup" para agrupar pelo ID da ficha técnica
            ILookup<int, FichaTecnicaPackingDTO.ItemDTO> itens = (from i in QueryItens
                join ift in Db.GetTable<ItemDeFichaTecnicaPackingEntity>() on i.Id equals ift.Id
                where ids.Contains(ift.IdFichaTecnica)
                select new { ift.IdFichaTecnica, Item = i })
                    .ToLookup(x => x.IdFichaTecnica, x => x.Item);

            // Associa os itens a cada ficha
            fichas.ForEach(f => f.Itens = itens[f.Id].ToList());

            return fichas;
        }
    }
}
