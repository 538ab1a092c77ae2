/*
 * A flat record of an accountant: registration numbers, address, contacts and the row's TimeStamp
 * bytes.
 */
namespace DataTransfer.DTO
{
    public class ContabilistaDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Ativo { get; set; }
        public string Cpf { get; set; }
        public string Cnpj { get; set; }
        public string Crc { get; set; }
        public string Logradouro { get; set; }
        public string NumeroDoImovel { get; set; }
        public string ComplementoDoEndereco { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public int IdMunicipio { get; set; }
        /// <summary>
        /// NomeDoMunicipio and SiglaDoEstado repeat data reachable through IdMunicipio, so display
        /// needs no further query. Changing IdMunicipio alone leaves them stale.
        /// </summary>
        public string NomeDoMunicipio { get; set; }
        public string SiglaDoEstado { get; set; }
        public string Telefone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
