/*
 * Reads company addresses together with the municipality name, the municipality's IBGE code and
 * the state abbreviation, and lists the addresses of one company ordered by Id.
 */
using System.Collections.Generic;
using System.Linq;
using DataAccess.Context;
using DataAccess.Entity;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public class EnderecoDeEmpresaReader : BasicReader
  {
    /// <summary>
    /// These are inner joins, so any address whose municipality or state is not found is left out.
    /// </summary>
    public IQueryable<EnderecoDeEmpresaDTO> QueryEnderecos => from endereco in Db.GetTable<EnderecoDeEmpresaEntity>()
      join municipio in Db.GetTable<MunicipioEntity>() on endereco.IdMunicipio equals municipio.Id
      join estado in Db.GetTable<UnidadeDaFederacaoEntity>() on municipio.IdEstado equals estado.Id
      select new EnderecoDeEmpresaDTO
      {
        Bairro = endereco.Bairro,
        Cep = endereco.Cep,
        CodigoIbgeDoEstado = estado.Id.ToString(),
        CodigoIbgeDoMunicipio = municipio.CodigoIBGE,
        Complemento = endereco.Complemento,
        Id = endereco.Id,
        IdEmpresa = endereco.IdEmpresa,
        IdMunicipio = endereco.IdMunicipio,
        Logradouro = endereco.Logradouro,
        NomeDoMunicipio = municipio.Nome,
        Numero = endereco.Numero,
        SiglaDoEstado = estado.Sigla,
        TimeStamp = endereco.TimeStamp
      };

    public List<EnderecoDeEmpresaDTO> ListaEnderecos(int idEmpresa)
    {
      return QueryEnderecos.Where(e => e.IdEmpresa == idEmpresa).OrderBy(e => e.Id).ToList();
    }
  }
}
