using System;

namespace Domain.Financeiro
{
    /// <summary>
    /// A currency's rate on one day.
    /// </summary>
    public class ValorDeMoedaBO : BaseBO
    {
        public DateTime Data { get; set; }
        public decimal ValorCompra { get; set; }
    }
}
