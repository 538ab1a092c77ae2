/*
 * LinqToDB mapping of AtivacaoDeCusto: a ValorAtivado per AnoAgricola, Cultura and Empresa for one
 * Ano and Mes, as plain properties with no change notifications.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "AtivacaoDeCusto")]
    public class AtivacaoDeCustoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdAnoAgricola { get; set; }
        [Column] public int IdCultura { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public int Ano { get; set; }
        [Column] public int Mes { get; set; }
        [Column] public decimal ValorAtivado { get; set; }
    }
}
