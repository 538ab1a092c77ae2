/*
 * LinqToDB mapping of ClassificacaoDeProduto: a dated, typed record per IdCultura;
 * ItemDeClassificacaoDeProdutoEntity carries a matching IdClassificacao column.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ClassificacaoDeProduto")]
    public class ClassificacaoDeProdutoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdCultura { get; set; }
        [Column] public DateTime Data { get; set; }
        [Column] public string Tipo { get; set; }
    }
}
