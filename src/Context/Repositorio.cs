using DataAccess.Repository;
using Domain.interfaces;

namespace DataAccess.Context
{
    public class Repositorio : IRepositorio
    {
        public EmpresaRepository Empresas { get; } = new EmpresaRepository();
        public ParametroDeSistemaRepository ParametrosDeSistema { get; } = new ParametroDeSistemaRepository();
        public NotaFiscalDeSaidaRepository NotasFiscaisDeSaida { get; } = new NotaFiscalDeSaidaRepository();
        public ClienteRepository Clientes { get; } = new ClienteRepository();
    }
}
