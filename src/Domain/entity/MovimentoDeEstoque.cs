using System;
using LinqToDB.Mapping;

namespace Domain.entity
{
    /// <summary>
    /// A stock movement of an item at a storage site; Natureza is "ENTRADA" or "SAIDA".
    /// </summary>
    [Table(Name = "MovimentoDeEstoque")]
    public class MovimentoDeEstoque
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdLocal { get; set; }
        [Column] public int IdItem { get; set; }
        [Column] public int? IdLote { get; set; }
        [Column] public DateTime DataReferencia { get; set; }
        [Column] public string Natureza { get; set; }
        [Column] public decimal Quantidade { get; set; }
    }
}
