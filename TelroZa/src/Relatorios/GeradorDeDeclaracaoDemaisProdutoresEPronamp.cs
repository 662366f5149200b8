/*
 * Adds the "other producers and PRONAMP" declaration page, but only when that declaration type was
 * selected for the proposal. The page has two checkbox alternatives for the borrower to mark by
 * hand, a sanction clause, the inherited harvest notice and a signature.
 */
using iTextSharp.text;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoDemaisProdutoresEPronamp : RelatorioProposta, IGeradorDeRelatorio
    {
        /// <summary>
        /// These are the selected declaration type codes, stored as ints and compared against the
        /// TipoDeclaracao enum.
        /// </summary>
        readonly List<int> _declaracoes;

        public GeradorDeDeclaracaoDemaisProdutoresEPronamp(Proposta proposta, Document documento, List<int> declaracoes)
            : base(proposta, documento)
        {
            _declaracoes = declaracoes;
        }

        public bool DeveSerAdicionado()
        {
            // Any returns false on an empty list, so no selection means no page. A duplicate code
            // still yields a single page.
            return _declaracoes.Any(d => d == (int)DraleVel.Enumeradores.TipoDeclaracao.DeclaracaoDemaisProdutoresEPronamp);
        }

        public void Adicionar()
        {
            AddNewPage();

            AddTitle("DECLARAÇÃO – DEMAIS PRODUTORES E PRONAMP");

            AddNewLine(4);

            AddParagraph("Eu declaro que: ");

            // Both options are printed with an empty "(  )" box. The amount blank is also filled
            // on paper, so the code does not decide which option applies.
            AddParagraph(
                "(  ) Possuo financiamento(s) ‘em ser’ contratados na safra atual, em todo o Sistema Nacional de Crédito Rural (SNCR), com recursos controlados do Crédito Rural (MCR 6.2, Recursos Equalizados, BNDES, FCO), nas finalidades custeio, investimento e comercialização, no valor de R$ ___________________.",
                 Relatorio.Alignment.Justified);

            AddParagraph(
                "(  ) Não contratei financiamento(s) nesta safra, em todo o Sistema Nacional de Crédito Rural (SNCR), com recursos controlados do Crédito Rural (MCR 6.2, Recursos Equalizados, BNDES, FCO), nas finalidades custeio, investimento e comercialização.",
                Relatorio.Alignment.Justified);

            AddNewLine(2);

            AddParagraph(
                "Reconheço que declaração falsa implicará na substituição, desde a data da contratação, da taxa de juros pactuada por taxa de mercado, sem prejuízo das demais sanções e penalidades previstas em lei e no MCR (Manual de Crédito Rural do Banco Central).",
                Relatorio.Alignment.Justified);

            // The harvest warning goes between the sanction clause and the signature block.
            AddWarnSafra();

            AddSignature();
        }
    }
}
