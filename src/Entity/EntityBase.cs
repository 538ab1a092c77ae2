using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace DataAccess.Entity
{
    /// <summary>
    /// Base of the entities that repositories write: each setter that changes a value raises
    /// PropertyChanged, which marks the entity as changed for SubmitChanges.
    /// </summary>
    public abstract class EntityBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void Altera<T>(ref T campo, T valor, [CallerMemberName] string propriedade = null)
        {
            if (EqualityComparer<T>.Default.Equals(campo, valor)) return;
            campo = valor;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propriedade));
        }
    }
}
