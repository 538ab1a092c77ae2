namespace Domain.Financeiro
{
    public class NotaFiscalDeSaidaBO : BaseBO
    {
        public int Id { get; set; }
        public int IdCliente { get; set; }
        public int NumeroNotaFiscal { get; set; }
        public string SerieNotaFiscal { get; set; }

        private ClienteBO cliente;
        /// <summary>
        /// Loaded through Repositorio on first read; Repositorio must be set before.
        /// </summary>
        public ClienteBO Cliente => cliente ??= Repositorio.Clientes.ConsultaCliente(IdCliente);
    }
}
