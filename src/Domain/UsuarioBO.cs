/*
 * Business object carrying a user's Id and Nome.
 */
namespace Domain
{
    public class UsuarioBO : BaseBO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
