/*
 * Maps a ledger entry: company, crop year, account, date, origin, nature and value, with an
 * optional business unit and invoice. DemonstrativoDeResultadoAnualReader filters these by
 * company, year and unit, and joins IdConta to the account.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "PartidaContabil")]
    public class PartidaContabilEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public int IdAnoAgricola { get; set; }
        [Column] public int? IdUnidadeDeNegocio { get; set; }
        [Column] public int IdConta { get; set; }
        [Column] public int? IdFatura { get; set; }
        [Column] public DateTime DataReferencia { get; set; }
        [Column] public string Origem { get; set; }
        [Column] public string Natureza { get; set; }
        [Column] public decimal Valor { get; set; }
    }
}
