/*
 * Exposes three unfiltered queries: service contracts, their items and the items' installments,
 * each projected to its DTO. None of them is filtered, ordered or joined, and the rows link to
 * each other only through IdContrato and IdItem.
 */
using System.Linq;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
    public partial class ContratoDeServicosReader
    {
        public IQueryable<ContratoDeServicosDTO> QueryContratos =>
            from contrato in Db.GetTable<ContratoDeServicosEntity>()
            select new ContratoDeServicosDTO
            {
                Id = contrato.Id,
                IdFornecedor = contrato.IdFornecedor,
                Descricao = contrato.Descricao,
                DataDoContrato = contrato.DataDoContrato
            };

        public IQueryable<ContratoDeServicosDTO.ItemDTO> QueryItens =>
            from item in Db.GetTable<ItemDeContratoDeServicosEntity>()
            select new ContratoDeServicosDTO.ItemDTO
            {
                Id = item.Id,
                IdContrato = item.IdContrato,
                Descricao = item.Descricao,
                Valor = item.Valor
            };

        /// <summary>
        /// An installment carries its item's id, not the contract's, so reaching the contract goes
        /// through QueryItens.
        /// </summary>
        public IQueryable<ContratoDeServicosDTO.ParcelaDTO> QueryParcelas =>
            from parcela in Db.GetTable<ParcelaDeContratoDeServicosEntity>()
            select new ContratoDeServicosDTO.ParcelaDTO
            {
                Id = parcela.Id,
                IdItem = parcela.IdItem,
                DataDeVencimento = parcela.DataDeVencimento,
                Valor = parcela.Valor
            };
    }
}
