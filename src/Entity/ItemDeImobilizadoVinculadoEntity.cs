/*
 * LinqToDB mapping of ItemDeImobilizadoVinculado: a Descricao tied to IdRequisicaoDeCompra.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeImobilizadoVinculado")]
    public class ItemDeImobilizadoVinculadoEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdRequisicaoDeCompra { get; set; }
        [Column] public string Descricao { get; set; }
    }
}
