/*
 * A packing house of a company and business unit. Its state registration is given both as text and
 * as an optional Id, and its storage site link is optional too.
 */
namespace DataTransfer.DTO
{
    public class PackingHouseDTO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public int IdEmpresa { get; set; }
        public int IdUnidadeDeNegocio { get; set; }
        public bool Ativa { get; set; }
        public string InscricaoEstadual { get; set; }
        public int? IdInscricaoEstadual { get; set; }
        public int? IdLocalDeArmazenagem { get; set; }
        public string Sigla { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
