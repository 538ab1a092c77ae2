using System.Linq;
using DataAccess.Entity;

namespace DataAccess.Repository
{
    public class ParametroDeSistemaRepository : RepositoryBase
    {
        /// <summary>
        /// Null when the parameter is not set.
        /// </summary>
        public string ValorDeParametro(string nome) =>
            Db.GetTable<ParametroDeSistemaEntity>().Where(p => p.Nome == nome).Select(p => p.Valor).FirstOrDefault();

        /// <summary>
        /// 0 when the parameter is not set or is not a whole number.
        /// </summary>
        public int ValorDeParametroAsInt(string nome) => int.TryParse(ValorDeParametro(nome), out int valor) ? valor : 0;
    }
}
