/*
 * LinqToDB mapping of ItemDeContratoDeServicos: a described decimal Valor under a
 * ContratoDeServicos, linked through IdContrato.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeContratoDeServicos")]
    public class ItemDeContratoDeServicosEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdContrato { get; set; }
        [Column] public string Descricao { get; set; }
        [Column] public decimal Valor { get; set; }
    }
}
