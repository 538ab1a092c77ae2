using System;
using LinqToDB.Mapping;

namespace DataAccess.DBView
{
    /// <summary>
    /// One row per requisition: the date of its latest purchase order.
    /// </summary>
    [Table(Name = "UltimaOrdemDeCompraPorRequisicao")]
    public class UltimaOrdemDeCompraPorRequisicaoDBView
    {
        [Column] public int IdRequisicaoDeCompra { get; set; }
        [Column] public DateTime DataDeElaboracao { get; set; }
    }
}
