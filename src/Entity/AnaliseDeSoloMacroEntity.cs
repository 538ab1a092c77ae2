/*
 * LinqToDB mapping of AnaliseDeSoloMacro rows, each tying a numbered, dated sample to an
 * AnoAgricola with decimal Fosforo and Potassio readings.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "AnaliseDeSoloMacro")]
    public class AnaliseDeSoloMacroEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdAnoAgricola { get; set; }
        [Column] public DateTime DataDaAmostragem { get; set; }
        [Column] public int NumeroDaAmostra { get; set; }
        [Column] public decimal Fosforo { get; set; }
        [Column] public decimal Potassio { get; set; }
    }
}
