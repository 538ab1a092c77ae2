/*
 * Maps a purchase requisition header: date, company, requester name, user id and a flag for a
 * purchase closed by hand. RequisicoesDeComprasReader filters these by date and counts their
 * items.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "RequisicaoDeCompra")]
    public class RequisicaoDeCompraEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public DateTime Data { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public string NomeDoSolicitante { get; set; }
        [Column] public int IdUsuario { get; set; }
        [Column] public bool IsCompraEncerradaManualmente { get; set; }
    }
}
