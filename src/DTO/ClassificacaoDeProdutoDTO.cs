/*
 * One product classification with its readings, one Item per variable, and the outbound invoice it
 * may refer to. Items point back through IdClassificacao and carry the variable's name and
 * sequence, so they can be listed in order without another lookup.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class ClassificacaoDeProdutoDTO
    {
        public int Id { get; set; }
        public DateTime Data { get; set; }
        public string Tipo { get; set; }
        public List<Item> Itens { get; set; }
        /// <summary>
        /// Has no initializer, so it stays null until a caller sets it; readers of Numero or Serie
        /// must check it first.
        /// </summary>
        public NotaFiscalDeSaidaDTO NotaFiscalDeSaida { get; set; }

        public class Item
        {
            public int Id { get; set; }
            public int IdClassificacao { get; set; }
            public int IdVariavel { get; set; }
            public bool IsDescontoFixado { get; set; }
            public decimal Leitura { get; set; }
            public string NomeDaVariavel { get; set; }
            public decimal PercentagemDesconto { get; set; }
            public decimal QuantidadeBase { get; set; }
            public decimal QuantidadeDesconto { get; set; }
            public int SequenciaDaVariavel { get; set; }
        }

        public class NotaFiscalDeSaidaDTO
        {
            public int Id { get; set; }
            public string NomeDoCliente { get; set; }
            public int Numero { get; set; }
            public string Serie { get; set; }
        }
    }
}
