/*
 * LinqToDB mapping of AnaliseDeMilho rows, each tying a numbered, dated sample to an AnoAgricola
 * with a decimal Umidade reading.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "AnaliseDeMilho")]
    public class AnaliseDeMilhoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdAnoAgricola { get; set; }
        [Column] public DateTime DataDaAmostragem { get; set; }
        [Column] public int NumeroDaAmostra { get; set; }
        [Column] public decimal Umidade { get; set; }
    }
}
