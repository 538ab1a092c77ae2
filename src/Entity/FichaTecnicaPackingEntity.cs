/*
 * LinqToDB mapping of FichaTecnicaPacking: a described IdProduto with a decimal PesoLiquido;
 * ItemDeFichaTecnicaPackingEntity rows reference it through IdFichaTecnica.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "FichaTecnicaPacking")]
    public class FichaTecnicaPackingEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Descricao { get; set; }
        [Column] public decimal PesoLiquido { get; set; }
        [Column] public int IdProduto { get; set; }
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get; set; }
    }
}
