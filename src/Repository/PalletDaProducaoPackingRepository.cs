/*
 * Maps production pallets and their boxes between LINQ to SQL entity tables and business objects,
 * both for reading and for staging inserts, updates and deletes. The two query properties project
 * entity rows into business objects. SalvaPalletDaProducao writes the pallet first, assigning its
 * Id when it is zero, and then its boxes, which take that Id as their pallet reference. Changes
 * are only queued on the Db context, since nothing here calls SubmitChanges. After each save,
 * entity PropertyChanged events are wired to the business objects' EntityChanged handlers.
 */
using DataAccess.Entity;
using Domain.Packing;
using Domain.interfaces;
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Linq;

namespace DataAccess.Repository
{
    public class PalletDaProducaoPackingRepository : RepositoryBase, IPalletDaProducaoPackingRepository
    {
        /// <summary>
        /// The projection stays part of the query, so filters composed on it, as in
        /// ConsultaPalletDaProducao, run in SQL. The entity's NumeroDeCaixas becomes the business
        /// object's Caixas.
        /// </summary>
        public IQueryable<PalletDaProducaoPackingBO> QueryPalletsDaProducao =>
            Db.GetTable<PalletDaProducaoPackingEntity>()
            .Select(pallet => new PalletDaProducaoPackingBO
            {
                Id = pallet.Id,
                IdOrdemDeProducao = pallet.IdOrdemDeProducao,
                IdExpedicao = pallet.IdExpedicao,
                NumeroDoPallet = pallet.NumeroDoPallet,
                Caixas = pallet.NumeroDeCaixas,
                Volume = pallet.Volume,
                IdFichaTecnica = pallet.IdFichaTecnica,
                IdPackingHouse = pallet.IdPackingHouse,
                DataDaBipagem = pallet.DataDaBipagem,
                DataDaExpedicao = pallet.DataDaExpedicao,
                DataDaConfirmacao = pallet.DataDaConfirmacao,
                DataDaEmissaoDeNota = pallet.DataDaEmissaoDeNota,
                TimeStamp = pallet.TimeStamp
            });

        /// <summary>
        /// Only the Id, the packing-machine id and the pallet link are projected; TimeStamp is not
        /// filled here.
        /// </summary>
        public IQueryable<PalletDaProducaoPackingBO.CaixaPackingBO> QueryCaixas =>
            Db.GetTable<CaixaPackingEntity>()
            .Select(caixa => new PalletDaProducaoPackingBO.CaixaPackingBO
            {
                Id = caixa.Id,
                IdEmbaladeira = caixa.IdEmbaladeira,
                IdPalletDaProducao = caixa.IdPalletDaProducao
            });

        public PalletDaProducaoPackingBO ConsultaPalletDaProducao(int idPallet)
        {
            // Returns null when no pallet has the given id.
            return QueryPalletsDaProducao.Where(e => e.Id == idPallet).FirstOrDefault();
        }

        /// <summary>
        /// Makes one IdProvider call per requested id, so 3 yields three ids and zero or a negative
        /// count yields an empty list.
        /// </summary>
        public List<int> GeraIdsDeNovasCaixas(int numeroDeIds)
        {
            List<int> ids = new List<int>();

            for (int i = 0; i < numeroDeIds; i++)
            {
                ids.Add(IdProvider.NextId<CaixaPackingEntity>());
            }

            return ids;
        }

        public void SalvaPalletDaProducao(PalletDaProducaoPackingBO pallet)
        {
            // The order is required: for a new pallet salvaPalletDaProducao sets pallet.Id, and
            // salvaCaixas copies that Id into each box. Reversed, new boxes would point at pallet
            // 0.
            salvaPalletDaProducao(pallet);
            salvaCaixas(pallet);
        }

        public void ExcluiCaixasDoPallet(int idPallet)
        {
            Table<CaixaPackingEntity> tabelaCaixas = Db.GetTable<CaixaPackingEntity>();
            var registros = tabelaCaixas.Where(c => idPallet == c.IdPalletDaProducao).ToList();
            // Only queues the deletion; the rows go when the context is next submitted.
            tabelaCaixas.DeleteAllOnSubmit(registros);
        }

        public void salvaPalletDaProducao(PalletDaProducaoPackingBO pallet)
        {
            Table<PalletDaProducaoPackingEntity> tablePallet = Db.GetTable<PalletDaProducaoPackingEntity>();
            // ToList loads the whole pallet table and filters in memory.
            PalletDaProducaoPackingEntity palletEntity = tablePallet.ToList().Where(e => e.Id == pallet.Id).FirstOrDefault();

            void adapta(PalletDaProducaoPackingBO bo, PalletDaProducaoPackingEntity ent)
            {
                ent.Id = bo.Id;
                ent.IdOrdemDeProducao = bo.IdOrdemDeProducao;
                ent.IdExpedicao = bo.IdExpedicao;
                ent.NumeroDoPallet = bo.NumeroDoPallet;
                ent.NumeroDeCaixas = bo.Caixas;
                ent.Volume = bo.Volume;
                ent.IdFichaTecnica = bo.IdFichaTecnica;
                ent.IdPackingHouse = bo.IdPackingHouse;
                ent.DataDaBipagem = bo.DataDaBipagem;
                ent.DataDaExpedicao = bo.DataDaExpedicao;
                ent.DataDaConfirmacao = bo.DataDaConfirmacao;
                ent.DataDaEmissaoDeNota = bo.DataDaEmissaoDeNota;
                Copia(bo.TimeStamp, ent.TimeStamp);
            }

            // Id 0 marks a new pallet. The Id is generated before adapta runs, so both the entity
            // and the business object receive it.
            if (pallet.Id == 0)
            {
                palletEntity = new PalletDaProducaoPackingEntity();
                pallet.Id = IdProvider.NextId<PalletDaProducaoPackingEntity>();
                adapta(pallet, palletEntity);
                palletEntity.PropertyChanged += pallet.EntityChanged;
                tablePallet.InsertOnSubmit(palletEntity);
            }
            else
            {
                // A nonzero Id with no matching row is an error rather than an insert.
                if (palletEntity == null) throw new Exception($"Pallet da produção {pallet.Id} não encontrado!");

                adapta(pallet, palletEntity);
                // Removing the handler before adding it keeps a single subscription when the same
                // pallet is saved repeatedly.
                palletEntity.PropertyChanged -= pallet.EntityChanged;
                palletEntity.PropertyChanged += pallet.EntityChanged;
            }
        }
        public void salvaCaixas(PalletDaProducaoPackingBO pallet)
        {
            void adapta(PalletDaProducaoPackingBO.CaixaPackingBO bo, CaixaPackingEntity ent)
            {
                ent.Id = bo.Id;
                ent.IdEmbaladeira = bo.IdEmbaladeira;
                ent.IdPalletDaProducao = pallet.Id;
                Copia(bo.TimeStamp, ent.TimeStamp);
            }
            Table<CaixaPackingEntity> tabelaCaixas = Db.GetTable<CaixaPackingEntity>();

            foreach (var caixaBO in pallet.CaixasDetalhadas)
            {
                // Reloads the full box table for every box. A box whose Id has no row is inserted
                // with the Id its business object already carries, because this method assigns
                // none.
                var caixaEntity = tabelaCaixas.ToList().Where(c => c.Id == caixaBO.Id).FirstOrDefault();

                if (caixaEntity == null)
                {
                    caixaEntity = new CaixaPackingEntity();
                    // The entity is queued before adapta fills it; the tracked instance is the
                    // same object, so the values set afterwards are the ones submitted.
                    tabelaCaixas.InsertOnSubmit(caixaEntity);
                }

                adapta(caixaBO, caixaEntity);

                caixaEntity.PropertyChanged -= caixaBO.EntityChanged;
                caixaEntity.PropertyChanged += caixaBO.EntityChanged;
            }
        }
    }
}
