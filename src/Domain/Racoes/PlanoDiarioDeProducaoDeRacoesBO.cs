/*
 * Business object holding only an Id and an IdWorkflow reference.
 */
namespace Domain.Racoes
{
    public class PlanoDiarioDeProducaoDeRacoesBO : BaseBO
    {
        public int Id { get; set; }
        public int IdWorkflow { get; set; }
    }
}
