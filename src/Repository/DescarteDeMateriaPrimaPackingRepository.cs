/*
 * Reads and writes raw-material discard records by projecting each stored row into a
 * DescarteDeMateriaPrimaPackingBO and copying business objects back onto entities. SalvaDescarte
 * inserts when Id is zero and otherwise updates the matching entity, filling it through adapta and
 * subscribing the object to the entity's PropertyChanged. New rows are queued with InsertOnSubmit,
 * and nothing here submits them.
 */
using System.Linq;
using DataAccess.Entity;
using Domain.interfaces;
using Domain.Packing;

namespace DataAccess.Repository
{
    public class DescarteDeMateriaPrimaPackingRepository : RepositoryBase, IDescarteDeMateriaPrimaPackingRepository
    {
        /// <summary>
        /// Deferred query: each read builds a fresh projection, so filters applied later, as in
        /// ConsultaDescarte, are composed onto the table query rather than run over loaded rows.
        /// </summary>
        public IQueryable<DescarteDeMateriaPrimaPackingBO> QueryDescartes =>
            from descarte in Db.GetTable<DescarteDeMateriaPrimaPackingEntity>()
            select new DescarteDeMateriaPrimaPackingBO
            {
                Id                   = descarte.Id,
                IdOrdemDeProducao    = descarte.IdOrdemDeProducao,
                DescartePreLimpeza   = descarte.DescartePreLimpeza,
                DescarteDeColheita   = descarte.DescarteDeColheita,
                DescarteDeEmbalamento = descarte.DescarteDeEmbalamento,
                TimeStamp            = descarte.TimeStamp
            };

        /// <summary>
        /// Returns null when no record has that id.
        /// </summary>
        public DescarteDeMateriaPrimaPackingBO ConsultaDescarte(int idDescarte) =>
            QueryDescartes.FirstOrDefault(i => i.Id == idDescarte);

        public void SalvaDescarte(DescarteDeMateriaPrimaPackingBO descarte)
        {
            var tabelaDescartes = Db.GetTable<DescarteDeMateriaPrimaPackingEntity>();

            // An Id of 0 marks an unsaved object. Any other Id must already exist, or the update
            // branch throws.
            if (descarte.Id == 0)
            {
                var entidadeNova = new DescarteDeMateriaPrimaPackingEntity();
                // The id is set on the business object before adapta so that the entity receives
                // it and the caller's object keeps it.
                descarte.Id = IdProvider.NextId<DescarteDeMateriaPrimaPackingEntity>();
                adapta(descarte, entidadeNova);
                // Subscribing lets the business object react when the entity changes later, such
                // as on submit.
                entidadeNova.PropertyChanged += descarte.EntityChanged;
                tabelaDescartes.InsertOnSubmit(entidadeNova);
            }
            else
            {
                var entidadeExistente = tabelaDescartes.Where(o => o.Id == descarte.Id).FirstOrDefault();
                if (entidadeExistente == null) throw new System.Exception("Descarte não encontrado!");
                adapta(descarte, entidadeExistente);
                // Removing first keeps a single subscription when the same object is saved more
                // than once. Removing a handler that is not attached does nothing.
                entidadeExistente.PropertyChanged -= descarte.EntityChanged;
                entidadeExistente.PropertyChanged += descarte.EntityChanged;
            }
        }

        /// <summary>
        /// Copies the same fields that QueryDescartes projects, Id included. A field added to one
        /// side must be added here too.
        /// </summary>
        private void adapta(DescarteDeMateriaPrimaPackingBO bo, DescarteDeMateriaPrimaPackingEntity entity)
        {
            entity.Id                   = bo.Id;
            entity.IdOrdemDeProducao    = bo.IdOrdemDeProducao;
            entity.DescartePreLimpeza   = bo.DescartePreLimpeza;
            entity.DescarteDeColheita   = bo.DescarteDeColheita;
            entity.DescarteDeEmbalamento = bo.DescarteDeEmbalamento;
            Copia(bo.TimeStamp, entity.TimeStamp);
        }
    }
}
