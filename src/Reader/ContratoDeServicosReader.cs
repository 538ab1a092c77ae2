/*
 * Loads one service contract with its items and each item's installments. It reads the contract
 * from the contract query, then its items, then fetches the installments of all those items in one
 * query and hands each item its own group.
 */
using Domain.interfaces;
using DataAccess.Entity;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using DataTransfer.DTO;
using DataAccess.Context;

namespace DataAccess.Reader
{
    public partial class ContratoDeServicosReader : BasicReader
    {
        private readonly IRepositorio repositorio = new Repositorio();

        public ContratoDeServicosDTO Consulta(int idContrato)
        {
            var contrato = QueryContratos.FirstOrDefault(c => c.Id == idContrato);

            // No contract with that id gives null, and no item or installment queries run.
            if (contrato == null)
            {
                return null;
            }

            contrato.Itens = new BindingList<ContratoDeServicosDTO.ItemDTO>(QueryItens.Where(i => i.IdContrato == idContrato).ToList());

            var idsItens = contrato.Itens.Select(i => i.Id).ToList();

            // One query covers every item of the contract, and the lookup groups its rows by item
            // id.
            var parcelas = QueryParcelas.Where(p => idsItens.Contains(p.IdItem))
                .ToLookup(p => p.IdItem);

            foreach (ContratoDeServicosDTO.ItemDTO item in contrato.Itens)
            {
                // A lookup returns an empty sequence for an unknown key, so an item with no
                // installments gets an empty list, not null.
                item.Parcelas = new BindingList<ContratoDeServicosDTO.ParcelaDTO>(parcelas[item.Id].ToList());
            }

            return contrato;
        }
    }
}
