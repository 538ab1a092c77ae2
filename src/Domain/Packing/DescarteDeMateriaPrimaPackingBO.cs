/*
 * Business-side copy of DescarteDeMateriaPrimaPackingEntity: three decimal discard amounts tied to
 * one IdOrdemDeProducao, plus the TimeStamp bytes read back from the row.
 */
namespace Domain.Packing
{
    public class DescarteDeMateriaPrimaPackingBO : BaseBO
    {
        public int Id { get; set; }
        public int IdOrdemDeProducao { get; set; }
        public decimal DescartePreLimpeza { get; set; }
        public decimal DescarteDeColheita { get; set; }
        public decimal DescarteDeEmbalamento { get; set; }
        public byte[] TimeStamp { get; set; }
    }
}
