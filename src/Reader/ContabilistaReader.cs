/*
 * Reads accountants as DTOs and joins each one to its municipality, and that municipality to its
 * state, to get the municipality name and the state abbreviation. It can list all accountants
 * ordered by Id or look up one accountant by Id.
 */
using System.Collections.Generic;
using System.Linq;
using DataTransfer.DTO;
using DataAccess.Context;
using DataAccess.Entity;

namespace DataAccess.Reader
{
  public class ContabilistaReader : BasicReader
  {
    /// <summary>
    /// These are inner joins, so an accountant whose municipality or state row is missing appears
    /// neither in the list nor in the lookup. The query stays an IQueryable, so callers can add
    /// filters before it runs.
    /// </summary>
    public IQueryable<ContabilistaDTO> QueryContabilistas => from contabilista in Db.GetTable<ContabilistaEntity>()
      join municipio in Db.GetTable<MunicipioEntity>() on contabilista.IdMunicipio equals municipio.Id
      join unidadeDaFederacao in Db.GetTable<UnidadeDaFederacaoEntity>() on municipio.IdEstado equals unidadeDaFederacao.Id
      select new ContabilistaDTO
      {
        Ativo = contabilista.Ativo,
        Bairro = contabilista.Bairro,
        Cep = contabilista.Cep,
        Cnpj = contabilista.Cnpj,
        ComplementoDoEndereco = contabilista.ComplementoDoEndereco,
        Cpf = contabilista.Cpf,
        Crc = contabilista.Crc,
        Email = contabilista.Email,
        Fax = contabilista.Fax,
        Id = contabilista.Id,
        IdMunicipio = contabilista.IdMunicipio,
        Logradouro = contabilista.Logradouro,
        Nome = contabilista.Nome,
        NomeDoMunicipio = municipio.Nome,
        NumeroDoImovel = contabilista.NumeroDoImovel,
        SiglaDoEstado = unidadeDaFederacao.Sigla,
        Telefone = contabilista.Telefone,
        TimeStamp = contabilista.TimeStamp
      };

    public List<ContabilistaDTO> ListaContabilistas()
    {
      return QueryContabilistas.OrderBy(c => c.Id).ToList();
    }

    public ContabilistaDTO ConsultaContabilista(int idContabilista)
    {
      // Returns null when no accountant has this id, or when that accountant is dropped by the
      // joins.
      return QueryContabilistas.FirstOrDefault(c => c.Id == idContabilista);
    }
  }
}
