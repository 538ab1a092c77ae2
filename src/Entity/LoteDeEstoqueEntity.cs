/*
 * LinqToDB mapping of LoteDeEstoque: a numbered lot of one ItemDeEstoque with a non-nullable
 * DataDeValidade.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "LoteDeEstoque")]
    public class LoteDeEstoqueEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdItemDeEstoque { get; set; }
        [Column] public string Numero { get; set; }
        [Column] public DateTime DataDeValidade { get; set; }
    }
}
