/*
 * LinqToDB mapping of Empresa rows with the same Id, Nome and Permitida fields as EmpresaBO.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Empresa")]
    public class EmpresaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public bool Permitida { get; set; }
    }
}
