using System;
using LinqToDB.Mapping;

namespace DataAccess.DBView
{
    /// <summary>
    /// One row per requisition: the date of the latest delivery of its purchase orders.
    /// </summary>
    [Table(Name = "UltimaEntregaDeCompraPorRequisicao")]
    public class UltimaEntregaDeCompraPorRequisicaoDBView
    {
        [Column] public int IdRequisicaoDeCompra { get; set; }
        [Column] public DateTime DataDeEntrega { get; set; }
    }
}
