/*
 * Bundles one repository per kind of record behind IRepositorio, which BaseBO.Repositorio holds so
 * that a business object can load related data. Each property is created once with its owner and,
 * being get-only, is never replaced.
 */
using DataAccess.Repository;
using Domain.interfaces;

namespace DataAccess.Context
{
    public class Repositorio : IRepositorio
    {
        /// <summary>
        /// Per ErpDataContext, repositories work on the single context of the current thread. A
        /// save through any of these needs SubmitChanges on that context before it reaches the
        /// database.
        /// </summary>
        public EmpresaRepository Empresas { get; } = new EmpresaRepository();
        public ParametroDeSistemaRepository ParametrosDeSistema { get; } = new ParametroDeSistemaRepository();
        public PlanoDiarioDeProducaoDeRacoesRepository PlanosDiariosDeProducaoDeRacoes { get; } = new PlanoDiarioDeProducaoDeRacoesRepository();
        public LoteDeEstoqueRepository LotesDeEstoque { get; } = new LoteDeEstoqueRepository();
        public UsuarioRepository Usuarios { get; } = new UsuarioRepository();
        public NotaFiscalDeSaidaRepository NotasFiscaisDeSaida { get; } = new NotaFiscalDeSaidaRepository();
        public ClienteRepository Clientes { get; } = new ClienteRepository();
        public AnoAgricolaRepository AnosAgricolas { get; } = new AnoAgricolaRepository();
        public ContaContabilRepository ContasContabeis { get; } = new ContaContabilRepository();
        public GrauDeContaContabilRepository GrausDeContasContabeis { get; } = new GrauDeContaContabilRepository();
        public LocalDeArmazenagemRepository LocaisDeArmazenagem { get; } = new LocalDeArmazenagemRepository();
        public ValorDeMoedaRepository ValoresDeMoedas { get; } = new ValorDeMoedaRepository();
        public MoedaRepository Moedas { get; } = new MoedaRepository();
    }
}
