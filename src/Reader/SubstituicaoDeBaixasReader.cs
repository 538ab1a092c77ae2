/*
 * Reads, for a single supplier, its payables and the payments recorded against them, and projects
 * each into the nested types of SubstituicaoDeBaixasDTO. The two queries are independent of each
 * other, and both return an empty list when the supplier has no rows.
 */
using DataTransfer.DTO;
using Domain.entity;
using System.Collections.Generic;
using System.Linq;

namespace DataAccess.Reader
{
    public class SubstituicaoDeBaixasReader : BasicReader
    {
        /// <summary>
        /// Ordering by Id after DataVencimento gives a stable order when several payables share a
        /// due date.
        /// </summary>
        public List<SubstituicaoDeBaixasDTO.ContaAPagar> ListaContasAPagar(int idFornecedor) => 
            Db.ContasAPagar.Where(contaAPagar => contaAPagar.IdFornecedor == idFornecedor)
                           .OrderBy(contaAPagar => contaAPagar.DataVencimento)
                           .ThenBy(contaAPagar => contaAPagar.Id)
                           .Select(contaAPagar=>new SubstituicaoDeBaixasDTO.ContaAPagar()
                           {
                               DataVencimento = contaAPagar.DataVencimento,
                               Id = contaAPagar.Id,
                               NumeroDocumento = contaAPagar.NumeroDocumento,
                               NumeroParcela = contaAPagar.NumeroParcela,
                               Valor = contaAPagar.Valor
                           })
                           .ToList();

        /// <summary>
        /// The inner join leaves out payables that have no payment. The supplier filter is applied
        /// through the joined payable, and because no ordering is given, row order depends on the
        /// database.
        /// </summary>
        public List<SubstituicaoDeBaixasDTO.Baixa> ListaBaixas(int idFornecedor) => 
            Db.ContasAPagar
                .Join(Db.GetTable<PagamentoDeTitulo>(), 
                    contaAPagar => contaAPagar.Id, 
                    pagamento => pagamento.IdContaAPagar, 
                    (contaAPagar, pagamento) => new { contaAPagar, pagamento })
                    .Where(t => t.contaAPagar.IdFornecedor == idFornecedor)
                    .Select(t => new SubstituicaoDeBaixasDTO.Baixa()
                    {
                        DataPagamento = t.pagamento.DataPagamento,
                        Id = t.pagamento.Id,
                        IdContaAPagar = t.pagamento.IdContaAPagar,
                        IdContaCorrente=t.pagamento.IdContaCorrente,
                        IdMovimentacaoFinanceira=t.pagamento.IdMovimentacaoFinanceira,
                        ValorPago=t.pagamento.ValorPago
                    })
                    .ToList();
    }
}
