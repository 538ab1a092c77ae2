/*
 * Plain business object holding an Id, a Nome and a Permitida flag.
 */
namespace Domain.ContabilidadeGerencial
{
    public class EmpresaBO : BaseBO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Permitida { get; set; }
    }
}
