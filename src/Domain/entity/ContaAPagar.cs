/*
 * LinqToDB mapping of ContaAPagar rows, each with a supplier, a document number, an installment
 * number, a due date and a Valor; PagamentoDeTitulo rows point back to it through IdContaAPagar.
 */
using System;
using LinqToDB.Mapping;

namespace Domain.entity
{
    /// <summary>
    /// A bill to pay to a supplier.
    /// </summary>
    [Table(Name = "ContaAPagar")]
    public class ContaAPagar
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdFornecedor { get; set; }
        [Column] public string NumeroDocumento { get; set; }
        [Column] public int NumeroParcela { get; set; }
        [Column] public DateTime DataVencimento { get; set; }
        [Column] public decimal Valor { get; set; }
    }
}
