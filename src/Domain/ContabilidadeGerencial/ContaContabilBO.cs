namespace Domain.ContabilidadeGerencial
{
    public class ContaContabilBO : BaseBO
    {
        public int Id { get; set; }
        public int? IdContaMae { get; set; }
        public int Grau { get; set; }
        public string Classificacao { get; set; }
        public int CodigoReduzido { get; set; }
        public string Nome { get; set; }
        /// <summary>
        /// "DEVEDORA" or "CREDORA".
        /// </summary>
        public string Natureza { get; set; }
        public string GrupoDoDRE { get; set; }
        /// <summary>
        /// Marks an expense that the EBITDA line leaves out: interest, income tax, depreciation.
        /// </summary>
        public bool IsEbitda { get; set; }

        /// <summary>
        /// The section the account falls in once the EBITDA line splits expenses: a marked expense
        /// goes to "JUROS, IR, DEPRECIAÇÕES", below EBITDA; every other account keeps its section.
        /// </summary>
        public string GrupoDoDreComEbitda => IsEbitda && GrupoDoDRE == "DESPESAS" ? "JUROS, IR, DEPRECIAÇÕES" : GrupoDoDRE;
    }
}
