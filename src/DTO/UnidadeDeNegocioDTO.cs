/*
 * Holds only a business unit's name, with no Id.
 */
namespace DataTransfer.DTO
{
    public class UnidadeDeNegocioDTO
    {
        public string Nome { get; set; }
    }
}
