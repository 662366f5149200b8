/*
 * Adds a one-paragraph income declaration page when the PRONAMP 80% limit declaration type is in
 * the selected list. It uses the same page, title, paragraph and signature sequence as the other
 * declaration generators.
 */
using iTextSharp.text;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoLimite80Pronamp : RelatorioProposta, IGeradorDeRelatorio
    {
        readonly List<int> _declaracoes;

        public GeradorDeDeclaracaoLimite80Pronamp(Proposta proposta, Document documento, List<int> declaracoes)
            : base(proposta, documento)
        {
            _declaracoes = declaracoes;
        }

        public bool DeveSerAdicionado()
        {
            // The page is included only if the list contains this enum value, cast to int. An
            // empty list excludes it.
            return _declaracoes.Any(d => d == (int)DraleVel.Enumeradores.TipoDeclaracao.DeclaracaoLimite80Pronamp);
        }

        public void Adicionar()
        {
            AddNewPage();

            AddTitle("DECLARAÇÃO");

            AddNewLine(4);

            AddParagraph(
                "            Declaro sob as penas da lei, que no mínimo 80% (oitenta por cento) de minha renda bruta anual é proveniente da atividade agropecuária e que a mesma não ultrapassa o valor de R$ 1.760.000,00 (Um Milhão e Setecentos e Sessenta Mil Reais)",
                Relatorio.Alignment.Justified);

            AddNewLine(5);

            AddSignature();
        }
    }
}
