using System.Collections;
using System.Linq;

namespace DataTransfer.DTO
{
    /// <summary>
    /// Base of the report DTOs.
    /// </summary>
    public abstract class RelatorioDTO
    {
        /// <summary>
        /// Readies the loaded items for printing, keeping their order: every text of every item
        /// loses its surrounding blanks, and a missing text becomes empty.
        /// </summary>
        public void Normaliza()
        {
            var listas = GetType().GetProperties().Where(p => p.PropertyType != typeof(string))
                .Select(p => p.GetValue(this)).OfType<IEnumerable>();
            foreach (var lista in listas)
                foreach (var item in lista)
                    foreach (var texto in item.GetType().GetProperties().Where(p => p.PropertyType == typeof(string) && p.CanWrite))
                        texto.SetValue(item, ((string)texto.GetValue(item))?.Trim() ?? "");
        }
    }
}
