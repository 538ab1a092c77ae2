/*
 * LinqToDB mapping of NotaFiscalDeSaida; NotaFiscalDeSaidaBO carries every column but the nullable
 * IdClassificacaoDeProduto.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "NotaFiscalDeSaida")]
    public class NotaFiscalDeSaidaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdCliente { get; set; }
        [Column] public int NumeroNotaFiscal { get; set; }
        [Column] public string SerieNotaFiscal { get; set; }
        [Column] public int? IdClassificacaoDeProduto { get; set; }
    }
}
