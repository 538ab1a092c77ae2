using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class AtivacoesDeCustosDTO
    {
        public List<ItemDTO> Itens { get; set; }

        /// <summary>
        /// One balance closing; Id and ValorAtivado stay 0 while no activation is stored.
        /// </summary>
        public class ItemDTO
        {
            public int Id { get; set; }
            public int Ano { get; set; }
            public int Mes { get; set; }
            public decimal ValorDoCusto { get; set; }
            public decimal ValorAtivado { get; set; }
        }
    }
}
