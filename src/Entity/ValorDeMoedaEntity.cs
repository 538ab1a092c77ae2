/*
 * Maps a currency's purchase rate on a date: IdMoeda names the currency and ValorCompra holds the
 * rate.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ValorDeMoeda")]
    public class ValorDeMoedaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdMoeda { get; set; }
        [Column] public DateTime Data { get; set; }
        [Column] public decimal ValorCompra { get; set; }
    }
}
