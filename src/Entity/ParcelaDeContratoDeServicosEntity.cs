/*
 * Maps one installment, with a due date and value; ContratoDeServicosReader.QueryParcelas ties it
 * to a contract item through IdItem.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ParcelaDeContratoDeServicos")]
    public class ParcelaDeContratoDeServicosEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdItem { get; set; }
        [Column] public DateTime DataDeVencimento { get; set; }
        [Column] public decimal Valor { get; set; }
    }
}
