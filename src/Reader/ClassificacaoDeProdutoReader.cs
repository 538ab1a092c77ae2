/*
 * Loads product classifications together with their items. Each item is joined to its grain
 * classification variable to get the variable's name and sequence. Lista fetches several
 * classifications and their items in two queries and then attaches the items by classification id.
 * Consulta fetches one classification and orders its items by variable sequence. When the type is
 * "Expedição", Consulta also attaches a summary of the related outgoing invoice taken from the
 * repository.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataAccess.Context;
using DataAccess.Entity;
using DataTransfer.DTO;
using Domain.interfaces;

namespace DataAccess.Reader
{
	public partial class ClassificacaoDeProdutoReader : BasicReader
	{
		#region Signletons

		/// <summary>
		/// Only Consulta uses this repository, to look up the related outgoing invoice, and it also
		/// passes the repository to that invoice.
		/// </summary>
		private readonly IRepositorio repositorio                                      = new Repositorio();

		#endregion

		#region Properties

		private IQueryable<ClassificacaoDeProdutoDTO.Item> QueryItens
		{
			get
			{
				// This is an inner join, so any item whose variable row is not found is left out
				// of every result.
				return (from item in Db.GetTable<ItemDeClassificacaoDeProdutoEntity>()
					join variavel in Db.GetTable<VariavelDeClassificacaoDeGraosEntity>() on item.IdVariavel equals variavel.Id
					select new ClassificacaoDeProdutoDTO.Item
						{
							Id = item.Id,
							IdClassificacao = item.IdClassificacao,
							IdVariavel = item.IdVariavel,
							IsDescontoFixado = item.IsDescontoFixado,
							Leitura = item.Leitura,
							NomeDaVariavel = variavel.Nome,
							PercentagemDesconto = item.PercentagemDesconto,
							QuantidadeBase = item.QuantidadeBase,
							QuantidadeDesconto = item.QuantidadeDesconto,
							SequenciaDaVariavel = variavel.Sequencia
						}
				);
			}
		}

		#endregion

		#region Queries

		public List<ClassificacaoDeProdutoDTO> Lista(IEnumerable<int> idsClassificacoes)
		{
			// Classifications and items come from separate queries and are paired in memory
			// afterwards.
			var classificacoes = (from classificacao in QueryClassificacoes
			                      where idsClassificacoes.Contains(classificacao.Id)
			                      select classificacao).ToList();

			// Indexing a lookup with a key that has no entries returns an empty sequence, so a
			// classification without items still gets an empty list.
			var itens = (from item in QueryItens
			             where idsClassificacoes.Contains(item.IdClassificacao)
			             select item).ToLookup(i => i.IdClassificacao);

			foreach (var classificacao in classificacoes)
			{
				classificacao.Itens = itens[classificacao.Id].ToList();
			}
			
			// The items here keep the query's order; unlike Consulta, Lista does not sort them by
			// variable sequence.
			return classificacoes;
		}

		public ClassificacaoDeProdutoDTO Consulta(int idClassificacao)
		{
			var classificacao = (from c in QueryClassificacoes
			                     where c.Id == idClassificacao
			                     select c).FirstOrDefault();

			// An unknown id returns null before the item and invoice queries run.
			if (classificacao == null)
			{
				return null;
			}

			var itens = (from i in QueryItens
			             where i.IdClassificacao == idClassificacao
			             orderby i.SequenciaDaVariavel
			             select i);

			classificacao.Itens = itens.ToList();

			// Only the exact type "Expedição" triggers the invoice lookup. For any other type
			// NotaFiscalDeSaida is left unset, and it is also left unset when no related invoice
			// is found.
			if (classificacao.Tipo == "Expedição")
			{
				var notaFiscalRelacionada = repositorio.NotasFiscaisDeSaida.ConsultaNotaRelacionadaAClassificacaoDeProduto(idClassificacao);
				if (notaFiscalRelacionada != null)
				{
					// The repository is assigned before Cliente is read in the block below.
					notaFiscalRelacionada.Repositorio = repositorio;
					classificacao.NotaFiscalDeSaida = new ClassificacaoDeProdutoDTO.NotaFiscalDeSaidaDTO
						{
							Id = notaFiscalRelacionada.Id,
							NomeDoCliente = notaFiscalRelacionada.Cliente.Nome,
							Numero = notaFiscalRelacionada.NumeroNotaFiscal,
							Serie = notaFiscalRelacionada.SerieNotaFiscal
						};
				}
			}

			return classificacao;
		}

		#endregion
	}
}
