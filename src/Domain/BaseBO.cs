using System.ComponentModel;
using Domain.interfaces;

namespace Domain
{
    /// <summary>
    /// Base of the business objects.
    /// </summary>
    public abstract class BaseBO
    {
        /// <summary>
        /// Where a business object loads its related data from.
        /// </summary>
        public IRepositorio Repositorio { get; set; }

        /// <summary>
        /// Copies the changed property from the entity into the business object, when both have
        /// it; a repository subscribes it to the entity it saved the object into.
        /// </summary>
        public void EntityChanged(object sender, PropertyChangedEventArgs e)
        {
            var origem = sender.GetType().GetProperty(e.PropertyName);
            var destino = GetType().GetProperty(e.PropertyName);
            if (origem != null && destino != null && destino.CanWrite)
                destino.SetValue(this, origem.GetValue(sender));
        }
    }
}
