using System;
using LinqToDB.Mapping;

namespace Domain.entity
{
    /// <summary>
    /// A logged action of a user on a screen (Tela), such as "APROVAÇÃO" (Transacao) of the record IdOrigem.
    /// </summary>
    [Table(Name = "TransacaoRealizada")]
    public class TransacaoRealizada
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Tela { get; set; }
        [Column] public string Transacao { get; set; }
        [Column] public int? IdOrigem { get; set; }
        [Column] public DateTime DataEHora { get; set; }
        [Column] public string NomeDoUsuario { get; set; }
    }
}
