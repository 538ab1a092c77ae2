using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class DemonstrativoDeResultadoAnualDTO
    {
        public CabecalhoDTO Cabecalho { get; set; }
        public List<DetalheDTO> Detalhes { get; set; }

        public class CabecalhoDTO
        {
            public string AnoAgricola { get; set; }
            public string Empresas { get; set; }
            public string Unidades { get; set; }
            public string IncluirLancamentosSemUnidadeDefinida { get; set; }
            public Dictionary<string, string> Descricoes { get; set; }
        }

        /// <summary>
        /// A row of the statement: a section heading, a result line, an account or a stock
        /// projection. Rows start with an empty list of children, so every level can be summed.
        /// </summary>
        public class DetalheDTO
        {
            public int IdConta { get; set; }
            public bool IsEbitda { get; set; }
            public int Grau { get; set; }
            public string Natureza { get; set; }
            public string Classificacao { get; set; }
            public string NomeDaConta { get; set; }
            public string GrupoDoDRE { get; set; }
            public decimal ValorTotal { get; set; }
            public List<DetalheDTO> Detalhes { get; set; } = new List<DetalheDTO>();
        }
    }
}
