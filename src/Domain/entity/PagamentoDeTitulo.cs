using System;
using LinqToDB.Mapping;

namespace Domain.entity
{
    /// <summary>
    /// A payment of a bill to pay; a bill may have several.
    /// </summary>
    [Table(Name = "PagamentoDeTitulo")]
    public class PagamentoDeTitulo
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdContaAPagar { get; set; }
        [Column] public DateTime DataPagamento { get; set; }
        [Column] public decimal ValorPago { get; set; }
        [Column] public int IdContaCorrente { get; set; }
        [Column] public int IdMovimentacaoFinanceira { get; set; }
    }
}
