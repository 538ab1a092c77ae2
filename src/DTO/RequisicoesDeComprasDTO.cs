/*
 * Purchase-requisition report rows, one per requisition. Each row has company and user names, item
 * counts by approval and receipt, the latest order and delivery dates, approval data, and the
 * purchase and delivery status texts. Itens starts empty rather than null, so callers can add to
 * it or iterate it without a check, and Normaliza trims every string field of each row.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class RequisicoesDeComprasDTO : RelatorioDTO
    {
        public List<RequisicaoDTO> Itens { get; set; } = new List<RequisicaoDTO>();

        public class RequisicaoDTO
        {
            public int IdRequisicao { get; set; }
            public DateTime Data { get; set; }
            public int IdEmpresa { get; set; }
            public string NomeDaEmpresa { get; set; }
            public int IdUsuario { get; set; }
            public string NomeDoUsuario { get; set; }
            public bool IsCompraEncerradaManualmente { get; set; }
            public int NumeroDeItens { get; set; }
            public int NumeroDeItensNaoAprovados { get; set; }
            public int NumeroDeItensTotalmenteAprovados { get; set; }
            public int NumeroDeItensNaoRecebidos { get; set; }
            public int NumeroDeItensTotalmenteRecebidos { get; set; }
            public DateTime? DataDaUltimaOrdem { get; set; }
            public DateTime? DataDaUltimaEntrega { get; set; }
            public DateTime? DataAprovacao { get; set; }
            public string NomeDoUsuarioAprovador { get; set; }
            public DateTime? DataUltimaAlteracao { get; set; }
            public string SituacaoDaCompra { get; set; }
            public string SituacaoDaEntrega { get; set; }
            /// <summary>
            /// This is a List&lt;string&gt;, not a string, so Normaliza leaves these texts
            /// untrimmed. It starts empty.
            /// </summary>
            public List<string> ItensDeImobilizadoVinculados { get; set; } = new List<string>();
        }
    }
}
