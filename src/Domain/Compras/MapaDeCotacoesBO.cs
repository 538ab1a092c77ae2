/*
 * The business-object form of a quotation map: suppliers, and quoted lines that each hold supplier
 * prices. Every level derives from BaseBO, so each can be given a Repositorio and have its
 * entity's changes copied in through EntityChanged. Unlike the DTO, every level carries its own Id
 * and TimeStamp. The lists are built by appending.
 */
using System;
using System.Collections.Generic;

namespace Domain.Compras
{
    public class MapaDeCotacoesBO : BaseBO
    {
        public int Id { get; set; }
        public DateTime DataDeCriacao { get; set; }
        public int? IdRequisicao { get; set; }
        public string Titulo { get; set; }
        public byte[] TimeStamp { get; set; }
        /// <summary>
        /// These lists are get-only and created with the object, so callers never see null. Because
        /// EntityChanged skips properties without a setter, an entity change named Fornecedores or
        /// Cotacoes cannot replace them.
        /// </summary>
        public List<FornecedorBO> Fornecedores { get; } = new List<FornecedorBO>();
        public List<CotacaoBO> Cotacoes { get; } = new List<CotacaoBO>();

        /// <summary>
        /// AddRange appends after existing entries and keeps duplicates. A null argument throws
        /// ArgumentNullException and leaves the list unchanged.
        /// </summary>
        public void AdicionaFornecedores(IEnumerable<FornecedorBO> fornecedores) => Fornecedores.AddRange(fornecedores);

        public void AdicionaCotacoes(IEnumerable<CotacaoBO> cotacoes) => Cotacoes.AddRange(cotacoes);

        public class FornecedorBO : BaseBO
        {
            public int Id { get; set; }
            public int IdFornecedor { get; set; }
            public int IdMapa { get; set; }
            public string NomeDoContato { get; set; }
            public int Sequencia { get; set; }
            public byte[] TimeStamp { get; set; }
        }

        public class CotacaoBO : BaseBO
        {
            public int Id { get; set; }
            public string Discriminacao { get; set; }
            public int? IdItemDeEstoque { get; set; }
            public int? IdItemDeRequisicao { get; set; }
            public int IdMapa { get; set; }
            public int IdUnidadeDeMedida { get; set; }
            public decimal Quantidade { get; set; }
            public byte[] TimeStamp { get; set; }
            public List<PrecoBO> Precos { get; } = new List<PrecoBO>();

            /// <summary>
            /// The same append rule applies one level down: each quoted line keeps its own price
            /// list.
            /// </summary>
            public void AdicionaPrecos(IEnumerable<PrecoBO> precos) => Precos.AddRange(precos);
        }

        public class PrecoBO : BaseBO
        {
            public int Id { get; set; }
            public int IdCotacao { get; set; }
            public int IdFornecedor { get; set; }
            public decimal Preco { get; set; }
            public decimal Quantidade { get; set; }
            public decimal Desconto { get; set; }
            public decimal Frete { get; set; }
            public decimal Icms { get; set; }
            public decimal Ipi { get; set; }
            public decimal OutrasDespesas { get; set; }
            public decimal Seguro { get; set; }
            public decimal ValorUnitario { get; set; }
            public byte[] TimeStamp { get; set; }
        }
    }
}
