/*
 * Builds an annual income statement as a three-level tree of report groups, synthetic accounts one
 * grade below the deepest grade, and analytic accounts. GeraDemonstrativo stores the filter in a
 * field and then runs the private steps in a fixed order on the shared demonstrativo object. The
 * steps are: header, hierarchy, ledger values (converted when the chosen currency is not
 * IdDaMoedaReal), optional projected stock rows, totals and derived results, pruning of zero rows,
 * collapse to the chosen grade, and sorting. Later steps find top-level rows by their names, so
 * the group list must contain every name that calcula looks up.
 */
using Constants;
using DataAccess.Context;
using DataAccess.DBView;
using DataAccess.Entity;
using DataTransfer.DTO;
using System;
using System.Collections.Generic;
using Domain;
using Domain.ContabilidadeGerencial;
using Domain.Financeiro;
using System.Linq;

namespace DataAccess.Reader
{
    public partial class DemonstrativoDeResultadoAnualReader : BasicReader
    {
        #region Atributos

        private const int IdDaMoedaReal = 1;

        /// <summary>
        /// One repository per reader instance, shared by every step of the build.
        /// </summary>
        private readonly Domain.interfaces.IRepositorio repositorio = new Repositorio();
        /// <summary>
        /// The report being built; every step reads or rewrites this same object, and
        /// GeraDemonstrativo returns it.
        /// </summary>
        private readonly DemonstrativoDeResultadoAnualDTO demonstrativo = new DemonstrativoDeResultadoAnualDTO { Detalhes = new List<DemonstrativoDeResultadoAnualDTO.DetalheDTO>() };
        /// <summary>
        /// Set only by GeraDemonstrativo, and read by all later steps, so none of them can run
        /// before it.
        /// </summary>
        private FiltroDoDemonstrativoDeResultadoAnualDTO filtro;
        /// <summary>
        /// Cache for IsVerticalServicos; null means the parameter has not been read yet.
        /// </summary>
        private bool? isVerticalServicos;
        private bool IsVerticalServicos
        {
            // Reads the VERTICAL system parameter on first use and caches the result. It is true
            // only when the value is exactly "Serviços"; a missing parameter gives false.
            get
            {
                if (isVerticalServicos.HasValue)
                    return isVerticalServicos.Value;

                string vertical = repositorio.ParametrosDeSistema.ValorDeParametro("VERTICAL");
                isVerticalServicos = vertical != null && vertical == "Serviços";

                return isVerticalServicos.Value;
            }
        }

        #endregion

        #region Métodos públicos

        public DemonstrativoDeResultadoAnualDTO GeraDemonstrativo(FiltroDoDemonstrativoDeResultadoAnualDTO filtro)
        {
            // The order below matters. Values attach to the leaves built by carregaHierarquia, and
            // stock projection runs after carregaValores, which creates the currency pool it
            // reuses. calcula needs every leaf value, and the pruning and grade steps need the
            // totals.
            this.filtro = filtro;
            carregaCabecalho();
            carregaHierarquia();
            carregaValores();
            if (filtro.IncluirProjecaoDeResultadosAgricolas)
                projetaValoresDosEstoques();
            calcula();
            removeContasSemMovimentacao();
            aplicaGrauEscolhido();
            // An Ordem value not listed here leaves rows in the order the hierarchy was built.
            switch (filtro.Ordem)
            {
                case "Classificação": ordenaPorClassificacao(); break;
                case "Valor": ordenaPorValor(); break;
                case "Alfabética": ordenaPorNomeDaConta(); break;
            }
            return demonstrativo;
        }

        #endregion

        #region Métodos de carregamento do demonstrativo

        private void carregaCabecalho()
        {
            // An IdAnoAgricola of 0 means no year, so AnoAgricola in the header becomes null.
            AnoAgricolaBO ano = filtro.IdAnoAgricola == 0 ? null : repositorio.AnosAgricolas.ConsultaAno(filtro.IdAnoAgricola);
            List<EmpresaBO> empresasSelec = repositorio.Empresas.ListaEmpresasPermitidas(filtro.IdsEmpresas);
            List<UnidadeDeNegocioDTO> unidadesSelec = new UnidadeDeNegocioReader().ListaUnidades(filtro.IdsUnidadesDeNegocio);
            // Company and unit show a single name only when exactly one is selected; zero or
            // several both give "Várias".
            demonstrativo.Cabecalho = new DemonstrativoDeResultadoAnualDTO.CabecalhoDTO
            {
                AnoAgricola = ano?.AnoFormatado,
                Empresas = empresasSelec.Count == 1 ? empresasSelec.First().Nome : "Várias",
                Unidades = unidadesSelec.Count == 1 ? unidadesSelec.First().Nome : "Várias",
                IncluirLancamentosSemUnidadeDefinida = filtro.IncluirLancamentosSemUnidadeDefinida ? "Sim" : "Não"
            };
            // Label-to-value pairs for printing the header; they repeat the values just set on
            // Cabecalho.
            demonstrativo.Cabecalho.Descricoes = new Dictionary<string, string>
            {
                { "Ano:", demonstrativo.Cabecalho.AnoAgricola },
                { "Empresas:", demonstrativo.Cabecalho.Empresas },
                { "Unidades de negócio:", demonstrativo.Cabecalho.Unidades },
                { "Lançamentos sem unidade:", demonstrativo.Cabecalho.IncluirLancamentosSemUnidadeDefinida }
            };
        }

        private void carregaHierarquia()
        {
            // Accounts whose DRE group is "NÃO SE APLICA" never enter the report.
            var contas = repositorio.ContasContabeis.ListaContas().Where(conta => conta.GrupoDoDRE != "NÃO SE APLICA").OrderBy(conta => conta.GrupoDoDreComEbitda).ToList();
            int grauAnalitico = repositorio.GrausDeContasContabeis.ConsultaMaiorGrau();
            // The deepest grade holds the analytic leaves and the grade above it the synthetic
            // parents. For example, a deepest grade of 5 makes grade 4 accounts parents and grade
            // 5 accounts leaves.
            int grauSintetico = grauAnalitico - 1;


            List<ContaContabilBO> contasPrincipais = contas.Where(c => c.GrupoDoDRE != null && c.Grau == grauSintetico).ToList();
            // Leaves are grouped by parent id, so a leaf whose parent is not a grade-sintetico
            // account never reaches the tree.
            ILookup<int?, ContaContabilBO> contasSegundarias = contas.Where(c => c.GrupoDoDRE != null && c.Grau == grauAnalitico).ToLookup(c => c.IdContaMae);

            // Each report group becomes a grade 0 top-level row whose name is the group name. Its
            // GrupoDoDRE and IdConta stay at their defaults.
            foreach (var grupoDoDRE in Constants.Constants.GruposDoDRE.GruposParaRelatorio)
            {
                var detalheGrupo = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                {
                    Grau = 0,
                    NomeDaConta = grupoDoDRE,
                    Detalhes = new List<DemonstrativoDeResultadoAnualDTO.DetalheDTO>()
                };
                demonstrativo.Detalhes.Add(detalheGrupo);
                // A new row is built for every parent on every group. It is attached only when the
                // parent has leaves in that group, so one parent can appear under several groups
                // with a different subset of its leaves.
                foreach (ContaContabilBO contaPrincipal in contasPrincipais)
                {
                    var detalheContaPrincipal = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                    {
                        IdConta = contaPrincipal.Id,
                        IsEbitda = contaPrincipal.IsEbitda,
                        Grau = contaPrincipal.Grau,
                        Natureza = contaPrincipal.Natureza,
                        Classificacao = contaPrincipal.Classificacao,
                        NomeDaConta = $"{contaPrincipal.Nome} ({contaPrincipal.CodigoReduzido})",
                        GrupoDoDRE = grupoDoDRE,
                        Detalhes = new List<DemonstrativoDeResultadoAnualDTO.DetalheDTO>()
                    };
                    // Leaves are matched on GrupoDoDreComEbitda, not GrupoDoDRE, so the group list
                    // decides where EBITDA-related leaves land.
                    List<ContaContabilBO> filhas = contasSegundarias[contaPrincipal.Id].Where(c => c.GrupoDoDreComEbitda == grupoDoDRE).ToList();
                    if (filhas.Any())
                    {
                        detalheGrupo.Detalhes.Add(detalheContaPrincipal);
                        foreach (var contaSegundaria in filhas)
                        {
                            var detalheContaSegundaria = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                            {
                                IdConta = contaSegundaria.Id,
                                IsEbitda = contaSegundaria.IsEbitda,
                                Grau = contaSegundaria.Grau,
                                Natureza = contaSegundaria.Natureza,
                                Classificacao = contaSegundaria.Classificacao,
                                NomeDaConta = $"{contaSegundaria.Nome} ({contaSegundaria.CodigoReduzido})",
                                GrupoDoDRE = grupoDoDRE
                            };
                            detalheContaPrincipal.Detalhes.Add(detalheContaSegundaria);
                        }
                    }
                }
            }
        }

        private void carregaValores()
        {
            // Ledger entries for the accounts, each with a date, a nature (DEBITO or CREDITO) and
            // an optional invoice id.
            var partidas = obtemPartidasDasContas();
            // Entries are stored in the IdDaMoedaReal currency and are converted only when another
            // currency is chosen.
            if (filtro.IdMoeda != IdDaMoedaReal)
            {
                var faturas = obtemFaturas(partidas);
                calculaPartidasEmMoedaNacional(partidas, faturas);
            }
            var movimentosDic = calculaMovimentosDasContas(partidas);
            // Only third-level rows get values here; parent and group totals come later from
            // calcula.
            foreach (var grupo in demonstrativo.Detalhes)
                foreach (var subgrupo in grupo.Detalhes)
                    foreach (var detalhe in subgrupo.Detalhes)
                        calculaValorDoMovimento(detalhe, movimentosDic);
        }

        private void projetaValoresDosEstoques()
        {
            int maiorGrau = repositorio.GrausDeContasContabeis.ConsultaMaiorGrau();
            var idsLocais = repositorio.LocaisDeArmazenagem.ListaIdsDosLocaisPermitidos();
            // Projected revenue per item and location for the chosen scenario. Rows are kept only
            // when gross revenue is positive, the company and a non-null business unit are in the
            // filter, and the location is one the user may access. They are ordered by item name
            // so the inserted rows come out alphabetically.
            var receitas = (from receita in Db.GetTable<ProjecaoDeValorDeEstoqueDBView>()
                            join localDeArmazenagem in Db.GetTable<LocalDeArmazenagemEntity>() on receita.IdLocal equals localDeArmazenagem.Id
                            where receita.IdCenario == filtro.IdCenario &&
                                  receita.ReceitaBruta > 0 &&
                                  filtro.IdsEmpresas.Contains(receita.IdEmpresa) &&
                                  receita.IdUnidadeDeNegocio != null &&
                                  filtro.IdsUnidadesDeNegocio.Contains(receita.IdUnidadeDeNegocio.Value) &&
                                  idsLocais.Contains(receita.IdLocal)
                            orderby receita.NomeDoItem
                            select receita)
                .ToList();
            if (filtro.IdMoeda != IdDaMoedaReal)
            {
                // Uses the pool created by calculaPartidasEmMoedaNacional during carregaValores.
                var valorDeMoeda = repositorio.ValoresDeMoedas.ConsultaValorMaisRecenteUsandoPool();
                // A zero buying rate skips conversion, leaving the amounts as they are. For
                // example, a gross revenue of 10000 at a rate of 5 becomes 2000.00.
                if (valorDeMoeda.ValorCompra != 0)
                {
                    foreach (var receita in receitas)
                    {
                        receita.PrecoBruto = Decimal.Round(receita.PrecoBruto / valorDeMoeda.ValorCompra, 2);
                        receita.ReceitaBruta = Decimal.Round(receita.ReceitaBruta / valorDeMoeda.ValorCompra, 2);
                        receita.DescontosDaReceitaBruta = Decimal.Round(receita.DescontosDaReceitaBruta / valorDeMoeda.ValorCompra, 2);
                        receita.Custo = Decimal.Round(receita.Custo / valorDeMoeda.ValorCompra, 2);
                    }
                }
            }
            Domain.Financeiro.MoedaBO moedaSelecionada = repositorio.Moedas.ConsultaMoeda(filtro.IdMoeda);
            // Stock revenue rows are inserted as top-level rows just before the deductions group.
            // Incrementing j keeps them in item-name order. If the group is missing, IndexOf
            // returns -1 and Insert throws.
            DemonstrativoDeResultadoAnualDTO.DetalheDTO deducoesDaReceitaBruta = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "DEDUÇÕES DA RECEITA BRUTA" && d.Grau == 0);
            int j = demonstrativo.Detalhes.IndexOf(deducoesDaReceitaBruta);
            foreach (var receita in receitas)
            {
                // IdConta 0 and the deepest grade mark these as synthetic leaf-like rows.
                // ValorTotal is preset because no ledger entry belongs to them.
                var detalhe = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                {
                    IdConta = 0,
                    Grau = maiorGrau,
                    Natureza = "CREDORA",
                    NomeDaConta = string.Format("*** Estoque de {0} {1} ({2:#,##0} Kg a {3} {4:#,##0.00}/saca)", receita.NomeDoItem, receita.NomeDoLocal, receita.QuantidadeAtual, moedaSelecionada?.Simbolo, receita.PrecoBruto),
                    GrupoDoDRE = "RECEITA BRUTA",
                    ValorTotal = receita.ReceitaBruta
                };
                demonstrativo.Detalhes.Insert(j++, detalhe);
            }

            // Deduction rows for the same stock items go just before the RECEITA LÍQUIDA row.
            DemonstrativoDeResultadoAnualDTO.DetalheDTO receitaLiquida = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RECEITA LÍQUIDA" && d.Grau == 0);
            int k = demonstrativo.Detalhes.IndexOf(receitaLiquida);
            foreach (var receita in receitas)
            {
                var detalhe = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                {
                    IdConta = 0,
                    Grau = maiorGrau,
                    Natureza = "DEVEDORA",
                    NomeDaConta = $"*** Estoque de {receita.NomeDoItem} {receita.NomeDoLocal} ({receita.PercentagemDeDesconto:0.00}%)",
                    GrupoDoDRE = "DEDUÇÕES DA RECEITA BRUTA",
                    ValorTotal = receita.DescontosDaReceitaBruta
                };
                demonstrativo.Detalhes.Insert(k++, detalhe);
            }

            // Projected cost rows are added only under the sold-goods cost criterion, just before
            // LUCRO BRUTO.
            if (filtro.CriterioDeApuracao == "Custos dos Produtos Vendidos")
            {
                DemonstrativoDeResultadoAnualDTO.DetalheDTO lucroBruto = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "LUCRO BRUTO" && d.Grau == 0);
                int l = demonstrativo.Detalhes.IndexOf(lucroBruto);
                foreach (var receita in receitas)
                {
                    DemonstrativoDeResultadoAnualDTO.DetalheDTO detalhe = new DemonstrativoDeResultadoAnualDTO.DetalheDTO
                    {
                        IdConta = 0,
                        Grau = maiorGrau,
                        Natureza = "DEVEDORA",
                        NomeDaConta = $"*** Estoque de {receita.NomeDoItem} {receita.NomeDoLocal} ({receita.QuantidadeAtual:#,##0} Kg)",
                        GrupoDoDRE = "CUSTOS",
                        ValorTotal = receita.Custo
                    };
                    demonstrativo.Detalhes.Insert(l++, detalhe);
                }
            }
        }

        private void calcula()
        {
            foreach (var grupo in demonstrativo.Detalhes)
            {
                foreach (var subgrupo in grupo.Detalhes)
                {
                    // Each parent total is the sum of its leaves, which carry already-signed
                    // values from calculaValorDoMovimento.
                    subgrupo.ValorTotal = subgrupo.Detalhes.Sum(d => d.ValorTotal);
                }
                // The += keeps any ValorTotal already set on a top-level row, such as the inserted
                // stock rows, and adds the sum of its children.
                grupo.ValorTotal += grupo.Detalhes.Sum(d => d.ValorTotal);
            }
            var receitaBruta = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RECEITA BRUTA");
            var deducoesDaReceitaBruta = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "DEDUÇÕES DA RECEITA BRUTA");
            var receitaLiquida = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RECEITA LÍQUIDA");
            // The derived rows are assigned in sequence, each from the previous one, overwriting
            // their summed value. For example, with gross 1000 and deductions 100, net is 900.
            // With costs 300 and CPV 0, gross profit is 600; expenses of 200 give an EBITDA of
            // 400. Interest of 50 gives an operating result of 350, and adding 20 and subtracting
            // 10 in non-operating items gives a final result of 360. Any of these names missing
            // from the top level causes a NullReferenceException.
            receitaLiquida.ValorTotal = receitaBruta.ValorTotal - deducoesDaReceitaBruta.ValorTotal;
            var custos = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "CUSTOS");
            var custosDosProdutosVendidos = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "CUSTOS DOS PRODUTOS VENDIDOS");
            var lucroBruto = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "LUCRO BRUTO");
            lucroBruto.ValorTotal = receitaLiquida.ValorTotal - custos.ValorTotal - custosDosProdutosVendidos.ValorTotal;
            var despesas = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "DESPESAS");
            var ebitda = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "EBITDA");
            ebitda.ValorTotal = lucroBruto.ValorTotal - despesas.ValorTotal;
            var jurosIrDepreciacoes = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "JUROS, IR, DEPRECIAÇÕES");
            var resultadoOperacional = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RESULTADO OPERACIONAL");
            resultadoOperacional.ValorTotal = ebitda.ValorTotal - jurosIrDepreciacoes.ValorTotal;
            var receitasNaoOperacionais = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RECEITAS NÃO OPERACIONAIS");
            var despesasNaoOperacionais = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "DESPESAS NÃO OPERACIONAIS");
            var resultado = demonstrativo.Detalhes.FirstOrDefault(d => d.NomeDaConta == "RESULTADO");
            resultado.ValorTotal = resultadoOperacional.ValorTotal + receitasNaoOperacionais.ValorTotal - despesasNaoOperacionais.ValorTotal;
        }
        private void removeContasSemMovimentacao()
        {
            // Only these three top-level groups may disappear when zero; every other group stays
            // even with a zero total.
            var contasNaoObrigatorias = new List<string> { "CUSTOS", "DESPESAS", "CUSTOS DOS PRODUTOS VENDIDOS" };
            demonstrativo.Detalhes = demonstrativo.Detalhes.Where(d => d.ValorTotal != 0 || !contasNaoObrigatorias.Contains(d.NomeDaConta)).ToList();
            foreach (var grupo in demonstrativo.Detalhes)
            {
                // A parent whose leaves net to zero is removed with all its leaves. For example,
                // leaves of +50 and -50 drop the whole parent.
                grupo.Detalhes = grupo.Detalhes.Where(d => d.ValorTotal != 0).ToList();
                foreach (var subgrupo in grupo.Detalhes)
                {
                    subgrupo.Detalhes = subgrupo.Detalhes.Where(d => d.ValorTotal != 0).ToList();
                }
            }
        }
        private void aplicaGrauEscolhido()
        {
            // "Sintético" keeps only the top-level rows. "Analítico sem hierarquia" drops the
            // parent level and lifts the leaves into each group. Any other value keeps all three
            // levels.
            switch (filtro.Grau)
            {
                case "Sintético":
                    foreach (var grupo in demonstrativo.Detalhes)
                        grupo.Detalhes = null;
                    break;
                case "Analítico sem hierarquia":
                    foreach (var grupo in demonstrativo.Detalhes)
                    {
                        // Copies the parents before Clear, because the same list is then refilled
                        // with their leaves.
                        var resumo = grupo.Detalhes.ToList();
                        grupo.Detalhes.Clear();
                        foreach (var subGrupo in resumo)
                        {
                            grupo.Detalhes.AddRange(subGrupo.Detalhes);
                            subGrupo.Detalhes = null;
                        }
                    }
                    break;
                default: // "Analítico"
                    break;
            }
        }

        #endregion

        #region Métodos de cálculo das partidas e movimentos das contas contábeis

        /// <summary>
        /// One ledger entry. DataReferencia picks the exchange rate, and Natureza is DEBITO or
        /// CREDITO.
        /// </summary>
        private class Partida
        {
            public DateTime DataReferencia { get; set; }
            public int IdConta { get; set; }
            public int? IdFatura { get; set; }
            public string Origem { get; set; }
            public string GrupoDoDRE { get; set; }
            public string Natureza { get; set; }
            public decimal Valor { get; set; }
        }

        /// <summary>
        /// Invoice contract date, used instead of the entry date when converting currency.
        /// </summary>
        private class Fatura
        {
            public int IdFatura { get; set; }
            public DateTime DataDoContrato { get; set; }
        }

        private void calculaPartidasEmMoedaNacional(List<Partida> partidas, ILookup<int, Fatura> faturas)
        {
            // An entry tied to an invoice is converted at the rate of the invoice's contract date
            // when that invoice is found.
            foreach (Partida partida in partidas.Where(r => r.IdFatura.HasValue))
            {
                Fatura fatura = faturas[partida.IdFatura.Value].FirstOrDefault();
                if (fatura != null)
                    partida.DataReferencia = fatura.DataDoContrato;
            }

            // With no entries, both bounds are today. The pool starts 30 days early so the 30-day
            // lookback for the earliest date still finds rates.
            DateTime primeiraDataReferencia = partidas.Any() ? partidas.Min(p => p.DataReferencia.Date) : DateTime.Today;
            DateTime ultimaDataReferencia = partidas.Any() ? partidas.Max(p => p.DataReferencia.Date) : DateTime.Today;
            repositorio.ValoresDeMoedas.CriaPool(filtro.IdMoeda, primeiraDataReferencia.AddDays(-30), ultimaDataReferencia);
            foreach (var partida in partidas)
            {
                // Future dates use the latest known rate. Other dates use the rate for that day
                // or, failing that, one from up to 30 days before.
                var valorDeMoeda = partida.DataReferencia > DateTime.Today ? repositorio.ValoresDeMoedas.ConsultaValorMaisRecenteUsandoPool() : repositorio.ValoresDeMoedas.ConsultaValorUsandoPool(partida.DataReferencia.Date, 30);
                if (valorDeMoeda == null)
                    throw new Exception($"Não foi encontrada uma cotação da moeda para o dia {partida.DataReferencia:dd/MM/yyyy} ou para os 30 dias anteriores!");
                // A missing or non-positive rate stops the whole report with an exception instead
                // of producing wrong figures.
                if (valorDeMoeda.ValorCompra <= 0)
                    throw new Exception($"A cotação da moeda no dia {partida.DataReferencia:dd/MM/yyyy} é inválida!");
                if (partida.Valor != 0 && valorDeMoeda.ValorCompra != 0)
                    partida.Valor = Decimal.Round(partida.Valor / valorDeMoeda.ValorCompra, 2);
            }
        }

        private Dictionary<int, Movimento> calculaMovimentosDasContas(List<Partida> partidas)
        {
            // Sums debits and credits separately per account. Entries with any other Natureza add
            // nothing to either sum.
            return partidas
                .GroupBy(partida => partida.IdConta)
                .Select(grupo => new Movimento
                {
                    IdConta = grupo.Key,
                    ValorDosDebitos = grupo.Sum(p => p.Natureza == "DEBITO" ? p.Valor : 0),
                    ValorDosCreditos = grupo.Sum(p => p.Natureza == "CREDITO" ? p.Valor : 0)
                })
                .ToDictionary(m => m.IdConta, m => m);
        }

        /// <summary>
        /// Debit and credit sums for one account, keyed by IdConta in the dictionary.
        /// </summary>
        private class Movimento
        {
            public int IdConta { get; set; }
            public decimal ValorDosCreditos { get; set; }
            public decimal ValorDosDebitos { get; set; }
        }

        private void calculaValorDoMovimento(DemonstrativoDeResultadoAnualDTO.DetalheDTO detalhe, Dictionary<int, Movimento> movimentosDic)
        {
            // Rows without a DRE group or without any ledger entry keep their existing ValorTotal.
            if (detalhe.GrupoDoDRE == null) return;
            if (!movimentosDic.ContainsKey(detalhe.IdConta)) return;
            var movimento = movimentosDic[detalhe.IdConta];

            var valorDosDebitos = movimento.ValorDosDebitos;
            var valorDosCreditos = movimento.ValorDosCreditos;
            // Negating both sides turns credits-minus-debits into debits-minus-credits for
            // debit-nature accounts. For example, a DEVEDORA account with debits 500 and credits
            // 100 gives 400. A CREDORA account with credits 800 and debits 50 gives 750.
            if (detalhe.Natureza == "DEVEDORA")
            {
                valorDosDebitos *= -1;
                valorDosCreditos *= -1;
            }
            detalhe.ValorTotal = valorDosCreditos - valorDosDebitos;
        }

        #endregion

        #region Métodos de ordenação do demonstrativo
        /// <summary>
        /// Only rows inside each group are reordered; the group rows keep their report order. The
        /// null checks cover the Sintético and flattened layouts.
        /// </summary>
        private void ordenaPorClassificacao()
        {
            foreach (var ordemPrincipal in demonstrativo.Detalhes)
            {
                if (ordemPrincipal.Detalhes != null)
                {
                    ordemPrincipal.Detalhes = ordemPrincipal.Detalhes.OrderBy(d => d.Classificacao).ToList();
                    foreach (var ordemSecundaria in ordemPrincipal.Detalhes)
                        if (ordemSecundaria.Detalhes != null)
                            ordemSecundaria.Detalhes = ordemSecundaria.Detalhes.OrderBy(d => d.Classificacao).ToList();
                }
            }
        }

        /// <summary>
        /// Largest values first within each group and within each parent. Negative rows sink to the
        /// bottom.
        /// </summary>
        private void ordenaPorValor()
        {
            foreach (var ordemPrincipal in demonstrativo.Detalhes)
            {
                if (ordemPrincipal.Detalhes != null)
                {
                    ordemPrincipal.Detalhes = ordemPrincipal.Detalhes.OrderByDescending(d => d.ValorTotal).ToList();
                    foreach (var ordemSecundaria in ordemPrincipal.Detalhes)
                        if (ordemSecundaria.Detalhes != null)
                            ordemSecundaria.Detalhes = ordemSecundaria.Detalhes.OrderByDescending(d => d.ValorTotal).ToList();
                }
            }
        }

        /// <summary>
        /// Names include the account code in parentheses, so accounts with the same name are
        /// ordered by that code.
        /// </summary>
        private void ordenaPorNomeDaConta()
        {
            foreach (var ordemPrincipal in demonstrativo.Detalhes)
            {
                if (ordemPrincipal.Detalhes != null)
                {
                    ordemPrincipal.Detalhes = ordemPrincipal.Detalhes.OrderBy(d => d.NomeDaConta).ToList();
                    foreach (var ordemSecundaria in ordemPrincipal.Detalhes)
                        if (ordemSecundaria.Detalhes != null)
                            ordemSecundaria.Detalhes = ordemSecundaria.Detalhes.OrderBy(d => d.NomeDaConta).ToList();
                }
            }
        }
        #endregion
    }
}
