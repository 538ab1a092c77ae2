/*
 * LinqToDB mapping of ContaContabil: a nullable IdContaMae for rows without a mother account, a
 * Grau level, Classificacao text, CodigoReduzido, Natureza, GrupoDoDRE and an IsEbitda flag.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ContaContabil")]
    public class ContaContabilEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int? IdContaMae { get; set; }
        [Column] public int Grau { get; set; }
        [Column] public string Classificacao { get; set; }
        [Column] public int CodigoReduzido { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public string Natureza { get; set; }
        [Column] public string GrupoDoDRE { get; set; }
        [Column] public bool IsEbitda { get; set; }
    }
}
