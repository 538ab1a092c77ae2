/*
 * LinqToDB mapping of Contabilista: Cpf, Cnpj and Crc numbers, address and contact fields, and an
 * Ativo flag, as plain properties outside EntityBase.
 */
using LinqToDB.Mapping;

namespace DataAccess.Entity
{
    [Table(Name = "Contabilista")]
    public class ContabilistaEntity
    {
        [Column(IsPrimaryKey = true)] public int Id { get; set; }
        [Column] public string Nome { get; set; }
        [Column] public bool Ativo { get; set; }
        [Column] public string Cpf { get; set; }
        [Column] public string Cnpj { get; set; }
        [Column] public string Crc { get; set; }
        [Column] public string Logradouro { get; set; }
        [Column] public string NumeroDoImovel { get; set; }
        [Column] public string ComplementoDoEndereco { get; set; }
        [Column] public string Bairro { get; set; }
        [Column] public string Cep { get; set; }
        /// <summary>
        /// A non-nullable int, so a row without a set municipality holds 0 rather than null.
        /// </summary>
        [Column] public int IdMunicipio { get; set; }
        [Column] public string Telefone { get; set; }
        [Column] public string Fax { get; set; }
        [Column] public string Email { get; set; }
        /// <summary>
        /// SkipOnInsert and SkipOnUpdate keep TimeStamp out of INSERT and UPDATE, so its value only
        /// comes from reads.
        /// </summary>
        [Column(SkipOnInsert = true, SkipOnUpdate = true)] public byte[] TimeStamp { get; set; }
    }
}
