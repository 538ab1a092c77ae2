using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader {
    public partial class DemandaDeIngredientesParaRacoesReader {
        /// <summary>
        /// One line per order of the plan and ingredient of its formula, of the ingredient groups
        /// the include flags select: the order's quantity times the ingredient's percentage.
        /// </summary>
        private IQueryable<DemandaDeIngredientesParaRacoesDTO.ItemDTO> recuperaDemanda(int idPlano)
        {
            return from pedido in Db.GetTable<PedidoDeRacaoEntity>()
                   join formula in Db.GetTable<IngredienteDaFormulaDeRacaoEntity>() on pedido.IdFormula equals formula.IdFormula
                   join item in Db.GetTable<ItemDeEstoqueEntity>() on formula.IdIngrediente equals item.Id
                   where pedido.IdPlano == idPlano &&
                         ((isIncluirMacro && formula.Grupo == "MACRO") ||
                          (isIncluirMeso && formula.Grupo == "MESO") ||
                          (isIncluirMicro && formula.Grupo == "MICRO") ||
                          (isIncluirMedicamentos && formula.Grupo == "MEDICAMENTO"))
                   select new DemandaDeIngredientesParaRacoesDTO.ItemDTO
                   {
                       IdPedido = pedido.Id,
                       IdIngrediente = item.Id,
                       NomeDoIngrediente = item.Nome,
                       QuantidadeTotalDoPedido = pedido.Quantidade * formula.Percentual / 100
                   };
        }
    }
}
