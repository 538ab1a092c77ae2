/*
 * Handles raw-material intake records. QueryEntradas projects each stored row into an
 * EntradaDeMateriaPrimaPackingBO, and the list and lookup methods filter that projection.
 * SalvaEntrada inserts when Id is zero and otherwise updates the matching entity through adapta,
 * subscribing the object to the entity's PropertyChanged. The delete methods load the matching
 * entities, throw if any id is missing, and mark them for deletion on submit. No method here
 * submits, so every write stays queued.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Entity;
using Domain.interfaces;
using Domain.Packing;

namespace DataAccess.Repository
{
    public class EntradaDeMateriaPrimaPackingRepository : RepositoryBase, IEntradaDeMateriaPrimaPackingRepository
    {
        public IQueryable<EntradaDeMateriaPrimaPackingBO> QueryEntradas =>
            from entrada in Db.GetTable<EntradaDeMateriaPrimaPackingEntity>()
            select new EntradaDeMateriaPrimaPackingBO
            {
                Id                   = entrada.Id,
                IdOrdemDeProducao    = entrada.IdOrdemDeProducao,
                NumeroDeContentores  = entrada.NumeroDeContentores,
                PesoMedioPorContentor = entrada.PesoMedioPorContentor,
                PesoLiquidoTotal     = entrada.PesoLiquidoTotal,
                DataDeLancamento     = entrada.DataDeLancamento,
                TimeStamp            = entrada.TimeStamp
            };

        public List<EntradaDeMateriaPrimaPackingBO> ListaEntradas() => QueryEntradas.ToList();

        /// <summary>
        /// An empty id list yields an empty list. Ids with no row are skipped silently, unlike
        /// ExcluiEntradas, which throws for them.
        /// </summary>
        public List<EntradaDeMateriaPrimaPackingBO> ListaEntradas(IEnumerable<int> idsEntradas) =>
            QueryEntradas.Where(e => idsEntradas.Contains(e.Id)).ToList();

        /// <summary>
        /// Returns null when the id has no record.
        /// </summary>
        public EntradaDeMateriaPrimaPackingBO ConsultaEntrada(int idEntrada) =>
            QueryEntradas.Where(e => e.Id == idEntrada).FirstOrDefault();

        public void SalvaEntrada(EntradaDeMateriaPrimaPackingBO entrada)
        {
            var tabelaEntradas = Db.GetTable<EntradaDeMateriaPrimaPackingEntity>();

            if (entrada.Id == 0)
            {
                var entidadeNova = new EntradaDeMateriaPrimaPackingEntity();
                // A new id is drawn before adapta so that both the entity and the caller's object
                // carry it.
                entrada.Id = IdProvider.NextId<EntradaDeMateriaPrimaPackingEntity>();
                adapta(entrada, entidadeNova);
                entidadeNova.PropertyChanged += entrada.EntityChanged;
                tabelaEntradas.InsertOnSubmit(entidadeNova);
            }
            else
            {
                var entidadeExistente = tabelaEntradas.Where(o => o.Id == entrada.Id).FirstOrDefault();
                if (entidadeExistente == null) throw new System.Exception("Entrada não encontrada!");
                adapta(entrada, entidadeExistente);
                // Removing first keeps one subscription across repeated saves of the same object.
                entidadeExistente.PropertyChanged -= entrada.EntityChanged;
                entidadeExistente.PropertyChanged += entrada.EntityChanged;
            }
        }

        public void ExcluiEntradas(IEnumerable<int> idsEntradas)
        {
            var tabelaEntradas = Db.GetTable<EntradaDeMateriaPrimaPackingEntity>();

            var entidadesExistentesParaExcluir =
                tabelaEntradas.Where(o => idsEntradas.Contains(o.Id)).ToList();

            // Compares the number of matches with the number of requested ids. For ids {3, 4} with
            // only 3 stored, 1 ≠ 2, so it throws and nothing is deleted. Duplicates also make the
            // counts differ: {3, 3} finds one row against two ids and throws. An empty list gives
            // 0 = 0 and deletes nothing.
            if (entidadesExistentesParaExcluir.Count != idsEntradas.Count()) throw new System.Exception("Entrada(s) não encontrados!");

            tabelaEntradas.DeleteAllOnSubmit(entidadesExistentesParaExcluir);
        }

        public void ExcluiEntrada(int idEntrada)
        {
            var tabelaEntradas = Db.GetTable<EntradaDeMateriaPrimaPackingEntity>();

            var entidadeParaExcluir = tabelaEntradas.Where(o => o.Id == idEntrada).FirstOrDefault();
            if (entidadeParaExcluir == null) throw new System.Exception("Entrada não encontrada!");

            tabelaEntradas.DeleteOnSubmit(entidadeParaExcluir);
        }

        /// <summary>
        /// Mirrors the QueryEntradas projection, Id included. Keep both in step when adding fields.
        /// </summary>
        private void adapta(EntradaDeMateriaPrimaPackingBO bo, EntradaDeMateriaPrimaPackingEntity entity)
        {
            entity.Id                   = bo.Id;
            entity.IdOrdemDeProducao    = bo.IdOrdemDeProducao;
            entity.NumeroDeContentores  = bo.NumeroDeContentores;
            entity.PesoMedioPorContentor = bo.PesoMedioPorContentor;
            entity.PesoLiquidoTotal     = bo.PesoLiquidoTotal;
            entity.DataDeLancamento     = bo.DataDeLancamento;
            Copia(bo.TimeStamp, entity.TimeStamp);
        }
    }
}
