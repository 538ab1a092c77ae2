/*
 * Lists thirteen concrete repository classes from DataAccess.Repository as get-only properties, so
 * code holding an IRepositorio depends on those classes rather than on interfaces, and callers can
 * read each property but never replace it.
 */
using DataAccess.Repository;

namespace Domain.interfaces
{
    /// <summary>
    /// The sub-repositories that readers and business objects reach through one object.
    /// </summary>
    public interface IRepositorio
    {
        EmpresaRepository Empresas { get; }
        ParametroDeSistemaRepository ParametrosDeSistema { get; }
        PlanoDiarioDeProducaoDeRacoesRepository PlanosDiariosDeProducaoDeRacoes { get; }
        LoteDeEstoqueRepository LotesDeEstoque { get; }
        UsuarioRepository Usuarios { get; }
        NotaFiscalDeSaidaRepository NotasFiscaisDeSaida { get; }
        ClienteRepository Clientes { get; }
        AnoAgricolaRepository AnosAgricolas { get; }
        ContaContabilRepository ContasContabeis { get; }
        GrauDeContaContabilRepository GrausDeContasContabeis { get; }
        LocalDeArmazenagemRepository LocaisDeArmazenagem { get; }
        ValorDeMoedaRepository ValoresDeMoedas { get; }
        MoedaRepository Moedas { get; }
    }
}
