/*
 * Maps a grain classification variable: id, name and Sequencia, an integer position stored as its
 * own column.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "VariavelDeClassificacaoDeGraos")]
    public class VariavelDeClassificacaoDeGraosEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public int Sequencia { get; set; }
    }
}
