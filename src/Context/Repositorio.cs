using DataAccess.Repository;
using Domain.interfaces;

namespace DataAccess.Context
{
    public class Repositorio : IRepositorio
    {
        public EmpresaRepository Empresas { get; } = new EmpresaRepository();
        public ParametroDeSistemaRepository ParametrosDeSistema { get; } = new ParametroDeSistemaRepository();
        public AnoAgricolaRepository AnosAgricolas { get; } = new AnoAgricolaRepository();
        public ContaContabilRepository ContasContabeis { get; } = new ContaContabilRepository();
        public GrauDeContaContabilRepository GrausDeContasContabeis { get; } = new GrauDeContaContabilRepository();
        public LocalDeArmazenagemRepository LocaisDeArmazenagem { get; } = new LocalDeArmazenagemRepository();
        public ValorDeMoedaRepository ValoresDeMoedas { get; } = new ValorDeMoedaRepository();
        public MoedaRepository Moedas { get; } = new MoedaRepository();
    }
}
