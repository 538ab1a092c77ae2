using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    /// <summary>
    /// An ingredient (a stock item) of a feed formula, as a percentage of the feed's weight;
    /// Grupo is "MACRO", "MESO", "MICRO" or "MEDICAMENTO".
    /// </summary>
    [Table(Name = "IngredienteDaFormulaDeRacao")]
    public class IngredienteDaFormulaDeRacaoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdFormula { get; set; }
        [Column] public int IdIngrediente { get; set; }
        [Column] public string Grupo { get; set; }
        [Column] public decimal Percentual { get; set; }
    }
}
