/*
 * A reader that creates and keeps its own Repositorio instance.
 */
using DataAccess.Context;
using DataTransfer.DTO;

namespace DataAccess.Reader
{
  public class EncerramentoDeExercicioIRPFReader : BasicReader
  {
    private readonly Repositorio repositorio = new Repositorio();
  }
}
