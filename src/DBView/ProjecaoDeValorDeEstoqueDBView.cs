using LinqToDB.Mapping;

namespace DataAccess.DBView
{
    /// <summary>
    /// The projected value of the current stock of an item at a storage site under a scenario:
    /// the quantity in Kg, the scenario's price per 60 kg bag, the gross revenue, its discounts and
    /// the cost.
    /// </summary>
    [Table(Name = "ProjecaoDeValorDeEstoque")]
    public class ProjecaoDeValorDeEstoqueDBView
    {
        [Column] public int IdCenario { get; set; }
        [Column] public int IdLocal { get; set; }
        [Column] public string NomeDoLocal { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public int? IdUnidadeDeNegocio { get; set; }
        [Column] public string NomeDoItem { get; set; }
        [Column] public decimal QuantidadeAtual { get; set; }
        [Column] public decimal PrecoBruto { get; set; }
        [Column] public decimal PercentagemDeDesconto { get; set; }
        [Column] public decimal ReceitaBruta { get; set; }
        [Column] public decimal DescontosDaReceitaBruta { get; set; }
        [Column] public decimal Custo { get; set; }
    }
}
