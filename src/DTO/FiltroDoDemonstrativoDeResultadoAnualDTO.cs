/*
 * Criteria for the annual income statement: crop year, companies, business units and currency. A
 * flag adds the agricultural results projection under the scenario in IdCenario, and the detail
 * level and ordering are given as text.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class FiltroDoDemonstrativoDeResultadoAnualDTO
    {
        /// <summary>
        /// 0 when no crop year is chosen: the entries of every year count.
        /// </summary>
        public int IdAnoAgricola { get; set; }
        public List<int> IdsEmpresas { get; set; }
        public List<int> IdsUnidadesDeNegocio { get; set; }
        public bool IncluirLancamentosSemUnidadeDefinida { get; set; }
        public int IdMoeda { get; set; }
        public bool IncluirProjecaoDeResultadosAgricolas { get; set; }
        public int IdCenario { get; set; }
        public string CriterioDeApuracao { get; set; }
        public string Grau { get; set; }
        public string Ordem { get; set; }
    }
}
