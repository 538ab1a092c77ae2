/*
 * A quotation map in transfer form: the requisition it answers, the suppliers invited and, for
 * each quoted line, the prices suppliers gave. Prices link to the other lists by key, not by
 * reference: IdCotacao pairs a price with a CotacaoDTO.Id and IdFornecedor with a FornecedorDTO.
 * Only the map itself carries a TimeStamp.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class MapaDeCotacoesDTO
    {
        public int Id { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public RequisicaoDTO Requisicao { get; set; }
        public string Titulo { get; set; }
        public byte[] TimeStamp { get; set; }
        public List<FornecedorDTO> Fornecedores { get; set; }
        public List<CotacaoDTO> Cotacoes { get; set; }

        public class RequisicaoDTO
        {
            public int Id { get; set; }
            public DateTime Data { get; set; }
            public int IdEmpresa { get; set; }
            public string NomeDoSolicitante { get; set; }
        }

        public class FornecedorDTO
        {
            public int IdFornecedor { get; set; }
            public int IdMapa { get; set; }
            public string NomeDoContato { get; set; }
            public int Sequencia { get; set; }
        }

        public class CotacaoDTO
        {
            public int Id { get; set; }
            public string Discriminacao { get; set; }
            /// <summary>
            /// Both keys are nullable, so a line may name a stock item, a requisition item, both or
            /// neither.
            /// </summary>
            public int? IdItemDeEstoque { get; set; }
            public int? IdItemDeRequisicao { get; set; }
            public int IdMapa { get; set; }
            public int IdUnidadeDeMedida { get; set; }
            public decimal Quantidade { get; set; }
            public List<PrecoDTO> Precos { get; set; }
        }

        public class PrecoDTO
        {
            public int IdCotacao { get; set; }
            public int IdFornecedor { get; set; }
            public decimal Preco { get; set; }
            /// <summary>
            /// A price has its own Quantidade beside CotacaoDTO.Quantidade, so the two can differ
            /// per supplier.
            /// </summary>
            public decimal Quantidade { get; set; }
            public decimal Desconto { get; set; }
            public decimal Frete { get; set; }
            public decimal Icms { get; set; }
            public decimal Ipi { get; set; }
            public decimal OutrasDespesas { get; set; }
            public decimal Seguro { get; set; }
            public decimal ValorUnitario { get; set; }
        }
    }
}
