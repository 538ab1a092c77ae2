using System;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Selects the requisitions dated from DataInicial to DataFinal (whole days), then, when asked, by the checked statuses.
    /// </summary>
    public class FiltroDeRequisicoesDeComprasDTO
    {
        public DateTime DataInicial { get; set; }
        public DateTime DataFinal { get; set; }
        public bool IsFiltrarSituacoesDasCompras { get; set; }
        public bool IsConsiderarComprasNaoIniciadas { get; set; }
        public bool IsConsiderarComprasEmAndamento { get; set; }
        public bool IsConsiderarComprasConcluidas { get; set; }
        public bool IsConsiderarComprasEncerradas { get; set; }
        public bool IsFiltrarSituacoesDasEntregas { get; set; }
        public bool IsConsiderarEntregasNaoIniciadas { get; set; }
        public bool IsConsiderarEntregasEmAndamento { get; set; }
        public bool IsConsiderarEntregasConcluidas { get; set; }
        public bool IsConsiderarEntregasEncerradas { get; set; }
    }
}
