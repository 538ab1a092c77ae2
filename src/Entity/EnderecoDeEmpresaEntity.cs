/*
 * LinqToDB mapping of EnderecoDeEmpresa: an address row tied to an Empresa by IdEmpresa and to a
 * Municipio by IdMunicipio.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "EnderecoDeEmpresa")]
    public class EnderecoDeEmpresaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public int IdEmpresa { get; set; }
        [Column] public string Logradouro { get; set; }
        [Column] public string Numero { get; set; }
        [Column] public string Complemento { get; set; }
        [Column] public string Bairro { get; set; }
        [Column] public string Cep { get; set; }
        [Column] public int IdMunicipio { get; set; }
        /// <summary>
        /// Excluded from INSERT and UPDATE, so its value only comes back on reads.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get; set; }
    }
}
