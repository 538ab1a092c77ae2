/*
 * Business object holding only a currency's Simbolo text.
 */
namespace Domain.Financeiro
{
    public class MoedaBO : BaseBO
    {
        public string Simbolo { get; set; }
    }
}
