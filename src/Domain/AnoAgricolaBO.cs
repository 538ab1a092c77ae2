/*
 * A crop-year business object carrying only its formatted label and no Id of its own.
 */
namespace Domain
{
    public class AnoAgricolaBO : BaseBO
    {
        public string AnoFormatado { get; set; }
    }
}
