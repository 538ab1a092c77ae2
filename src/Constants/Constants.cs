/*
 * Holds names that the program compares as plain text. The income-statement groups live in a
 * nested class, reached as Constants.GruposDoDRE.
 */
namespace Constants
{
    public static class Constants
    {
        /// <summary>
        /// Entries are matched by exact text, accents included. ContaContabilBO.GrupoDoDreComEbitda
        /// returns "JUROS, IR, DEPRECIAÇÕES", the ninth entry, right after "EBITDA".
        /// </summary>
        public static class GruposDoDRE
        {
            /// <summary>
            /// The sections of the income statement, in the order they are printed.
            /// </summary>
            public static readonly string[] GruposParaRelatorio =
            {
                "RECEITA BRUTA",
                "DEDUÇÕES DA RECEITA BRUTA",
                "RECEITA LÍQUIDA",
                "CUSTOS",
                "CUSTOS DOS PRODUTOS VENDIDOS",
                "LUCRO BRUTO",
                "DESPESAS",
                "EBITDA",
                "JUROS, IR, DEPRECIAÇÕES",
                "RESULTADO OPERACIONAL",
                "RECEITAS NÃO OPERACIONAIS",
                "DESPESAS NÃO OPERACIONAIS",
                "RESULTADO"
            };
        }
    }
}
