/*
 * A list of quotation maps for browsing. IdRequisicao is nullable, so a map can have no
 * requisition, unlike MapaDeCotacoesDTO, which holds a RequisicaoDTO object.
 */
using System;
using System.Collections.Generic;

namespace DataTransfer.DTO
{
    public class MapasDeCotacoesDTO
    {
        public List<MapaDTO> Mapas { get; set; }

        public class MapaDTO
        {
            public int Id { get; set; }
            public DateTime DataDeCriacao { get; set; }
            public int? IdRequisicao { get; set; }
            public string NomeDoSolicitante { get; set; }
            public string Titulo { get; set; }
        }
    }
}
