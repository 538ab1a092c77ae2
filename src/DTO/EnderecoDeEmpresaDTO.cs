/*
 * A company's address, tied by IdEmpresa. It carries the municipality and state names, and IBGE
 * codes held as strings, which keep any leading zero that an integer would drop.
 */
namespace DataTransfer.DTO
{
    public class EnderecoDeEmpresaDTO
    {
        public int Id { get; set; }
        public int IdEmpresa { get; set; }
        public string Logradouro { get; set; }
        public string Numero { get; set; }
        public string Complemento { get; set; }
        public string Bairro { get; set; }
        public string Cep { get; set; }
        public int IdMunicipio { get; set; }
        public string NomeDoMunicipio { get; set; }
        public string CodigoIbgeDoMunicipio { get; set; }
        public string SiglaDoEstado { get; set; }
        public string CodigoIbgeDoEstado { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
