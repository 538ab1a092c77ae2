/*
 * LinqToDB mapping of PackingHouse rows with the same fields as PackingHouseBO, as plain
 * properties outside EntityBase, so changes raise no PropertyChanged.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "PackingHouse")]
    public class PackingHouseEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public int IdUnidadeDeNegocio { get; set; }
        [Column] public bool Ativa { get; set; }
        [Column] public string InscricaoEstadual { get; set; }
        [Column] public int? IdInscricaoEstadual { get; set; }
        [Column] public int? IdLocalDeArmazenagem { get; set; }
        [Column] public string Sigla { get; set; }
        /// <summary>
        /// Left out of INSERT and UPDATE by SkipOnInsert and SkipOnUpdate, so writes never send it.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get; set; }
    }
}
