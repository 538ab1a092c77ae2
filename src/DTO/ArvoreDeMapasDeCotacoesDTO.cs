/*
 * A two-level tree: year nodes, each holding month nodes, for browsing quotation maps. Both lists
 * stay null until assigned.
 */
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class ArvoreDeMapasDeCotacoesDTO
    {
        public List<NodeAno> Anos { get; set; }

        public class NodeAno
        {
            public int Ano { get; set; }
            public List<NodeMes> Meses { get; set; }
        }

        public class NodeMes
        {
            public int Mes { get; set; }
        }
    }
}
