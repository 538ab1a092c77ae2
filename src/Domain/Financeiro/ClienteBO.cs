/*
 * Business object with an Id and a Nome, returned as NotaFiscalDeSaidaBO's lazily loaded Cliente.
 */
namespace Domain.Financeiro
{
    public class ClienteBO : BaseBO
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
