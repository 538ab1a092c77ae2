/*
 * LinqToDB mapping of ContratoDeServicos: supplier, Descricao and contract date;
 * ItemDeContratoDeServicosEntity rows carry a matching IdContrato.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ContratoDeServicos")]
    public class ContratoDeServicosEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdFornecedor { get; set; }
        [Column] public string Descricao { get; set; }
        [Column] public DateTime DataDoContrato { get; set; }
    }
}
