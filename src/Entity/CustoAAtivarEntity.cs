/*
 * LinqToDB mapping of CustoAAtivar: a dated Valor per AnoAgricola, Cultura and Empresa, keyed like
 * AtivacaoDeCusto but with a full Data instead of Ano and Mes.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "CustoAAtivar")]
    public class CustoAAtivarEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdAnoAgricola { get; set; }
        [Column] public int IdCultura { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public DateTime Data { get; set; }
        [Column] public decimal Valor { get; set; }
    }
}
