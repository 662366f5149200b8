/*
 * Adds the PRONAF costing declaration page when that type is selected. It prints two checkbox
 * alternatives, with lines for the total contracted and the outstanding balance and an italic
 * footnote. These are followed by a sanction clause, the inherited harvest notice and the
 * signature.
 */
using iTextSharp.text;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoPronafCusteio : RelatorioProposta, IGeradorDeRelatorio
    {
        readonly List<int> _declaracoes;

        public GeradorDeDeclaracaoPronafCusteio(Proposta proposta, Document documento, List<int> declaracoes) 
            : base(proposta, documento)
        {
            _declaracoes = declaracoes;
        }

        public bool DeveSerAdicionado()
        {
            // The page depends only on membership in the selected codes. With an empty list there
            // is no page.
            return _declaracoes.Any(d => d == (int)DraleVel.Enumeradores.TipoDeclaracao.DeclaracaoPronafCusteio);
        }

        public void Adicionar()
        {
            AddNewPage();

            AddTitle("DECLARAÇÃO PRONAF CUSTEIO");

            AddNewLine(4);

            AddParagraph("Eu declaro que: ");

            AddParagraph(
                "(  ) Contratei financiamento(s) de CUSTEIO, no âmbito do PRONAF, em todo o Sistema Nacional de Crédito Rural (SNCR), considerando operações individuais e participações em créditos grupais ou coletivos, conforme detalhamento abaixo, os quais, somados a este, não ultrapassam os limites de endividamento e de financiamento estabelecidos pelo MCR:", 
                Relatorio.Alignment.Justified);

            // The amounts are left blank for the borrower. The asterisk ties them to the italic
            // footnote printed below.
            AddParagraph("Valor total contratado em financiamentos de custeio nesta safra*: __________________");

            AddParagraph("Saldo devedor de operações de custeio (independente da safra*): ___________________");

            // Font12Italico sets this footnote apart from the normal body paragraphs.
            AddParagraph("*Não informar a operação que está sendo contratada.", Font12Italico);

            AddParagraph(
                "(  ) Não contratei financiamento(s) de custeio no âmbito do PRONAF nesta safra, nem possuo financiamento(s) ‘em ser’ contratado(s) em safras passadas, com recursos controlados do Crédito Rural, em todo o Sistema Nacional de Crédito Rural.",
                Relatorio.Alignment.Justified);

            AddNewLine(2);

            AddParagraph(
                "Reconheço que declaração falsa implicará na desclassificação da operação de crédito rural, além das demais sanções e penalidades previstas em lei e no MCR (Manual de Crédito Rural do Banco Central).",
                Relatorio.Alignment.Justified);

            // The harvest notice goes right before the signature, the same as in the other
            // producers declaration.
            AddWarnSafra();

            AddSignature();
        }
    }
}
