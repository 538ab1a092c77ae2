using DataAccess.Entity;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Reader
{
    public partial class DemonstrativoDeResultadoAnualReader
    {
        #region Consultas das partidas e faturas

        /// <summary>
        /// The ledger entries of the chosen companies and crop year (of every year when none was
        /// chosen), in the chosen business units and, when asked, those with no unit.
        /// </summary>
        private List<Partida> obtemPartidasDasContas()
        {
            return (from partida in Db.GetTable<PartidaContabilEntity>()
                    join conta in Db.GetTable<ContaContabilEntity>() on partida.IdConta equals conta.Id
                    where filtro.IdsEmpresas.Contains(partida.IdEmpresa) &&
                          (filtro.IdAnoAgricola == 0 || partida.IdAnoAgricola == filtro.IdAnoAgricola) &&
                          (partida.IdUnidadeDeNegocio == null && filtro.IncluirLancamentosSemUnidadeDefinida ||
                           partida.IdUnidadeDeNegocio != null && filtro.IdsUnidadesDeNegocio.Contains(partida.IdUnidadeDeNegocio.Value))
                    select new Partida
                    {
                        DataReferencia = partida.DataReferencia,
                        IdConta = partida.IdConta,
                        IdFatura = partida.IdFatura,
                        Origem = partida.Origem,
                        GrupoDoDRE = conta.GrupoDoDRE,
                        Natureza = partida.Natureza,
                        Valor = partida.Valor
                    }).ToList();
        }

        /// <summary>
        /// The contract dates of the invoices that the entries name, by invoice id.
        /// </summary>
        private ILookup<int, Fatura> obtemFaturas(List<Partida> partidas)
        {
            var idsFaturas = partidas.Where(p => p.IdFatura.HasValue).Select(p => p.IdFatura.Value).Distinct().ToList();
            return (from fatura in Db.GetTable<FaturaEntity>()
                    where idsFaturas.Contains(fatura.Id)
                    select new Fatura { IdFatura = fatura.Id, DataDoContrato = fatura.DataDoContrato })
                .ToLookup(f => f.IdFatura);
        }

        #endregion
    }
}
