/*
 * Builds the ingredient-demand report for the feed production plan of a given date. ListaDemanda
 * loads the plan, groups its demand rows by ingredient, and then adds each ingredient's stock
 * balance and its lots with stock left as of that date. The steps share the fields: the include
 * flags are stored first, and the relatorio object collects every result. Demand must load first,
 * because the balance and lot steps only walk the ingredients already in relatorio.Ingredientes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using Domain.ContabilidadeGerencial;
using Domain.entity;
using Domain.interfaces;
using Domain.Racoes;

namespace DataAccess.Reader {
    public partial class DemandaDeIngredientesParaRacoesReader: BasicReader{        
        /// <summary>
        /// One repository per reader instance, also handed to the plan in recuperaPlanoDeProducao.
        /// </summary>
        private readonly IRepositorio repositorio = new DataAccess.Context.Repositorio(); 
        /// <summary>
        /// Created once per instance, so each call to ListaDemanda refills and returns this same
        /// object.
        /// </summary>
        private readonly DemandaDeIngredientesParaRacoesDTO relatorio = new DemandaDeIngredientesParaRacoesDTO();
        private bool isIncluirMacro;
        private bool isIncluirMeso;
        private bool isIncluirMicro;
        private bool isIncluirMedicamentos;

        public DemandaDeIngredientesParaRacoesDTO ListaDemanda(DateTime dataDeProducao, bool isIncluirMacro, bool isIncluirMeso, bool isIncluirMicro, bool isIncluirMedicamentos)
        {
            this.isIncluirMacro = isIncluirMacro;
            this.isIncluirMeso = isIncluirMeso;
            this.isIncluirMicro = isIncluirMicro;
            this.isIncluirMedicamentos = isIncluirMedicamentos;
            // Throws when no plan exists for the date, before relatorio is touched.
            var plano = recuperaPlanoDeProducao(dataDeProducao);
            relatorio.DataDeProducao = dataDeProducao;
            relatorio.IdWorkflow = plano.IdWorkflow;
            var queryDemanda = recuperaDemanda(plano.Id);
            carregaDemanda(queryDemanda);
            // Only ingredients with demand get balances and lots; stock of other items is ignored.
            var idsIngredientes = relatorio.Ingredientes.Select(i => i.IdIngrediente).ToList();
            // This call runs the zero check on the storage-location parameter at once, so by the
            // time carregaLotes runs, that case has already thrown.
            var querySaldos = recuperaSaldosEmEstoque(dataDeProducao, idsIngredientes);
            carregaSaldosEmEstoque(querySaldos);
            carregaLotes(idsIngredientes, dataDeProducao);
            return relatorio;
        }

        private PlanoDiarioDeProducaoDeRacoesBO recuperaPlanoDeProducao(DateTime dataDeProducao)
        {
            var plano = repositorio.PlanosDiariosDeProducaoDeRacoes.ConsultaPlano(dataDeProducao);
            if (plano == null)
            {
                throw new Exception("Plano de produção não encontrado!");
            }
            plano.Repositorio = repositorio;
            return plano;
        }

        private void carregaLotes(IEnumerable<int> idsIngredientes, DateTime dataDeReferencia)
        {
            var idLocal = repositorio.ParametrosDeSistema.ValorDeParametroAsInt("RACOES_ID_LOCAL_DE_ARMAZENAGEM");
            // Nets each lot's movements at the storage location up to the date. For example,
            // entries of 100 and 30 and an exit of 50 give 130 in and 50 out; movements of any
            // other Natureza add 0.
            var queryMovimentos = (from movimento in Db.GetTable<MovimentoDeEstoque>()
                                   where movimento.IdLocal == idLocal &&
                                         movimento.DataReferencia <= dataDeReferencia &&
                                         idsIngredientes.Contains(movimento.IdItem) &&
                                         movimento.IdLote != null
                                   group movimento by movimento.IdLote.Value
                into grupo
                                   select new
                                   {
                                       IdLote = grupo.Key,
                                       QuantidadeEntrada = grupo.Sum(m => m.Natureza == "ENTRADA" ? m.Quantidade : 0),
                                       QuantidadeSaida = grupo.Sum(m => m.Natureza == "SAIDA" ? m.Quantidade : 0)
                                   }).ToDictionary(m => m.IdLote);

            // A lookup returns an empty sequence for an ingredient with no lots, so the inner loop
            // just adds nothing.
            var queryLotes = repositorio.LotesDeEstoque.ListaLotes(idsIngredientes).ToLookup(l => l.IdItemDeEstoque);
            foreach (var ingrediente in relatorio.Ingredientes)
            {
                ingrediente.Lotes = new List<DemandaDeIngredientesParaRacoesDTO.LoteDTO>();
                // Earliest expiry comes first, so the report lists lots in the order they expire.
                foreach (var lote in queryLotes[ingrediente.IdIngrediente].OrderBy(l => l.DataDeValidade).ToList())
                {
                    // Lots with no movement at this location up to the date are left out.
                    if (queryMovimentos.ContainsKey(lote.Id))
                    {
                        var saldoEmEstoque = queryMovimentos[lote.Id];
                        decimal saldo = saldoEmEstoque.QuantidadeEntrada - saldoEmEstoque.QuantidadeSaida;
                        // Spent or overdrawn lots (balance 0 or below) are omitted; with 130 in
                        // and 50 out, the lot shows 80.
                        if (saldo <= 0)
                        {
                            continue;
                        }
                        DemandaDeIngredientesParaRacoesDTO.LoteDTO l = new DemandaDeIngredientesParaRacoesDTO.LoteDTO
                        {
                            Id = lote.Id,
                            IdItemDeEstoque = lote.IdItemDeEstoque,
                            DataDeValidade = lote.DataDeValidade,
                            Numero = lote.Numero,
                            SaldoEmEstoque = saldo
                        };
                        ingrediente.Lotes.Add(l);
                    }
                }
            }

        }

        private void carregaDemanda(IQueryable<DemandaDeIngredientesParaRacoesDTO.ItemDTO> queryDemanda)
        {
            // Running the query here pulls every demand row at once; each group holds all rows for
            // one ingredient.
            var queryIngredientes = queryDemanda.ToLookup(i => i.IdIngrediente);
            relatorio.Ingredientes = new List<DemandaDeIngredientesParaRacoesDTO.IngredienteDTO>();
            foreach (var grupo in queryIngredientes)
            {
                // Largest order quantity first; the first row also supplies the ingredient's id
                // and name.
                var itens = grupo.OrderByDescending(i => i.QuantidadeTotalDoPedido).ToList();
                var primeiro = itens.First();
                var ingrediente = new DemandaDeIngredientesParaRacoesDTO.IngredienteDTO
                {
                    IdIngrediente = primeiro.IdIngrediente,
                    NomeDoIngrediente = primeiro.NomeDoIngrediente,
                    Itens = itens
                };
                relatorio.Ingredientes.Add(ingrediente);
            }
            // Final list is alphabetical by ingredient name.
            relatorio.Ingredientes = relatorio.Ingredientes.OrderBy(i => i.NomeDoIngrediente).ToList();

        }

        private IQueryable<SaldoEmEstoque> recuperaSaldosEmEstoque(DateTime dataDeProducao, IEnumerable<int> idsIngredientes)
        {
            int idLocalDeArmazenagem = repositorio.ParametrosDeSistema.ValorDeParametroAsInt("RACOES_ID_LOCAL_DE_ARMAZENAGEM");
            // A parameter value of 0 means no storage location is set, so the report cannot be
            // built.
            if (idLocalDeArmazenagem == 0)
            {
                throw new Exception("Local de armazenagem dos ingredientes não definido na tela de parâmetros!");
            }
            var queryMovimentos = (from movimento in Db.GetTable<MovimentoDeEstoque>()
                                   where movimento.IdLocal == idLocalDeArmazenagem &&
                                         idsIngredientes.Contains(movimento.IdItem) &&
                                         movimento.DataReferencia <= dataDeProducao
                                   group movimento by movimento.IdItem
        into grupo
                                   select new SaldoEmEstoque
                                   {
                                       IdIngrediente = grupo.Key,
                                       Quantidade = grupo.Sum(m => m.Natureza == "ENTRADA" ? m.Quantidade : m.Natureza == "SAIDA" ? (m.Quantidade) * -1 : 0)
                                   });
            return queryMovimentos;
        }


        private void carregaSaldosEmEstoque(IQueryable<SaldoEmEstoque> querySaldos)
        {
            // Grouping by item makes the keys unique, so ToDictionary cannot hit a duplicate key.
            var dictionarySaldos = querySaldos.ToDictionary(s => s.IdIngrediente);
            foreach (var ingrediente in relatorio.Ingredientes)
            {
                dictionarySaldos.TryGetValue(ingrediente.IdIngrediente, out SaldoEmEstoque saldo);
                // An ingredient with no movements at the location gets a stock quantity of 0.
                ingrediente.QuantidadeEmEstoque = saldo?.Quantidade ?? 0;
            }
        }

        /// <summary>
        /// Per-ingredient net balance projected by recuperaSaldosEmEstoque and read in
        /// carregaSaldosEmEstoque.
        /// </summary>
        private class SaldoEmEstoque   {
            public int IdIngrediente { get; set; }
            public decimal Quantidade { get; set; }
        }
    }
}
