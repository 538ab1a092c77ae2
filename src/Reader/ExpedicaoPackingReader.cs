/*
 * Loads one record from QueryExpedicoes by id and attaches its pallets from QueryPallets, ordered
 * by pallet id, returning null when no record has that id.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataAccess.Repository;
using DataAccess.Entity;

namespace DataAccess.Reader
{
    public partial class ExpedicaoPackingReader : RepositoryBase
    {
        public ExpedicaoPackingDTO ConsultaExpedicao(int idExpedicao)
        {
            // When several records share the id, only the first is used.
            ExpedicaoPackingDTO dto = QueryExpedicoes.Where(e => e.Id == idExpedicao).FirstOrDefault();
            if (dto == null)
                return null;

            dto.Pallets = QueryPallets.Where(p => p.IdExpedicao == idExpedicao).OrderBy(p => p.Id).ToList();
            if (dto.Pallets == null)
                dto.Pallets = new List<ExpedicaoPackingDTO.PalletDTO>();

            return dto;
        }
    }



}
