/*
 * The ingredient demand of a feed production plan for one date and workflow. For each ingredient
 * it gives the stock on hand, the orders that need it and the stock lots that can supply it. Each
 * IngredienteDTO groups ItemDTO rows, which repeat IdIngrediente and its name, and LoteDTO rows
 * with lot number, expiry date and balance. Every list stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class DemandaDeIngredientesParaRacoesDTO
    {
        public DateTime DataDeProducao { get; set; }
        public int IdWorkflow { get; set; }
        public List<IngredienteDTO> Ingredientes { get; set; }

        public class IngredienteDTO
        {
            public int IdIngrediente { get; set; }
            public string NomeDoIngrediente { get; set; }
            public decimal QuantidadeEmEstoque { get; set; }
            public List<ItemDTO> Itens { get; set; }
            public List<LoteDTO> Lotes { get; set; }
        }

        /// <summary>
        /// The demand of one ingredient by one order of the plan.
        /// </summary>
        public class ItemDTO
        {
            public int IdPedido { get; set; }
            public int IdIngrediente { get; set; }
            public string NomeDoIngrediente { get; set; }
            public decimal QuantidadeTotalDoPedido { get; set; }
        }

        public class LoteDTO
        {
            public int Id { get; set; }
            public int IdItemDeEstoque { get; set; }
            public DateTime DataDeValidade { get; set; }
            public string Numero { get; set; }
            public decimal SaldoEmEstoque { get; set; }
        }
    }
}
