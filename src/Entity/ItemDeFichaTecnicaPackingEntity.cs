/*
 * LinqToDB mapping of ItemDeFichaTecnicaPacking: a decimal Quantidade of one ItemDeEstoque within
 * a FichaTecnicaPacking.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ItemDeFichaTecnicaPacking")]
    public class ItemDeFichaTecnicaPackingEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdFichaTecnica { get; set; }
        [Column] public int IdItemDeEstoque { get; set; }
        [Column] public decimal Quantidade { get; set; }
    }
}
