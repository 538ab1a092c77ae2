/*
 * Reads the sales invoice linked to a product classification from the shared context and copies
 * its id, client, number and series into a business object. If several invoices name the
 * classification, it returns the first row the query yields.
 */
using System.Linq;
using DataAccess.Entity;
using Domain.Financeiro;

namespace DataAccess.Repository
{
    public class NotaFiscalDeSaidaRepository : RepositoryBase
    {
        /// <summary>
        /// The sales invoice that names the classification; null when none does.
        /// </summary>
        public NotaFiscalDeSaidaBO ConsultaNotaRelacionadaAClassificacaoDeProduto(int idClassificacao) =>
            Db.GetTable<NotaFiscalDeSaidaEntity>().Where(n => n.IdClassificacaoDeProduto == idClassificacao)
                .Select(n => new NotaFiscalDeSaidaBO
                {
                    Id = n.Id,
                    IdCliente = n.IdCliente,
                    NumeroNotaFiscal = n.NumeroNotaFiscal,
                    SerieNotaFiscal = n.SerieNotaFiscal
                }).FirstOrDefault();
    }
}
