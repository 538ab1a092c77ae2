/*
 * LinqToDB mapping of ExportacaoEFD: per Empresa, a DataInicial to DataFinal period and the
 * NomeDoArquivo recorded for it.
 */
using System;
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "ExportacaoEFD")]
    public class ExportacaoEFDEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public DateTime DataInicial { get; set; }
        [Column] public DateTime DataFinal { get; set; }
        [Column] public string NomeDoArquivo { get; set; }
    }
}
