/*
 * Holds no data itself, only two nested shapes. One is a payable instalment; the other is a
 * payment of it, which points back through IdContaAPagar and records the current account and
 * financial movement used.
 */
using System;

namespace DataTransfer.DTO
{
    public class SubstituicaoDeBaixasDTO
    {
        public class ContaAPagar
        {
            public int Id { get; set; }
            public string NumeroDocumento { get; set; }
            public int NumeroParcela { get; set; }
            public DateTime DataVencimento { get; set; }
            public decimal Valor { get; set; }
        }

        public class Baixa
        {
            public int Id { get; set; }
            public int IdContaAPagar { get; set; }
            public DateTime DataPagamento { get; set; }
            public decimal ValorPago { get; set; }
            public int IdContaCorrente { get; set; }
            public int IdMovimentacaoFinanceira { get; set; }
        }
    }
}
