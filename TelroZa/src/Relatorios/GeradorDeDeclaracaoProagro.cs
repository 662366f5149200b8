/*
 * Adds the Proagro declaration page when that type is in the selected list. The opening paragraph
 * takes the associate's name and document number from the proposal and prints CPF or CNPJ
 * depending on the document. Residence fields and marital status are left as blanks to fill by
 * hand. It closes with a second acknowledgement paragraph, a centered affirmation and the
 * signature.
 */
using iTextSharp.text;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoProagro : RelatorioProposta, IGeradorDeRelatorio
    {
        readonly List<int> _declaracoes;

        public GeradorDeDeclaracaoProagro(Proposta proposta, Document documento, List<int> declaracoes)
            : base(proposta, documento)
        {
            _declaracoes = declaracoes;
        }

        public bool DeveSerAdicionado()
        {
            return _declaracoes.Any(d => d == (int)DraleVel.Enumeradores.TipoDeclaracao.DeclaracaoProagro);
        }

        public void Adicionar()
        {
            AddNewPage();

            AddTitle("DECLARAÇÃO");

            AddNewLine(3);

            // The label is chosen per call. IsCPF decides it, and any document that fails that
            // check is labelled CNPJ, even an empty or malformed one.
            AddParagraph("            Eu, " + Proposta.Associado.Nome + 
                ", brasileiro, ______, inscrito no " + (Proposta.Associado.Documento.IsCPF() ? "CPF" : "CNPJ") + " sob n. " + Proposta.Associado.Documento + 
                ", residente e domiciliado na Rua ________________, n. ____, na cidade de_____________, Estado do ________, DECLARO PARA OS DEVIDOS FINS DE DIREITO que tenho " +
                "pleno conhecimento e ciência das disposições do Capitulo 16, Seção Enquadramento 2, Item 11, letra h, do Manual de Crédito Rural, " +
                "sendo de minha inteira responsabilidade e obrigação informar em caso de não preenchimentos dos requisitos mencionados no capítulo acima citado do Manual de Crédito Rural, a saber: " +
                "“11 – Veda-se o enquadramento de recursos destinados a: ...h) empreendimento que tiver 3 (três) coberturas deferidas ao amparo do Proagro, consecutivas ou não, no período de até 60 (sessenta) meses anteriores à solicitação do enquadramento.”", 
                Relatorio.Alignment.Justified);

            AddNewLine(1);

            // The leading spaces work as a manual first-line indent, the same as the opening
            // paragraph. Justified alignment keeps them.
            AddParagraph(
                "            Declaro ainda, ter ciência de que a falta da informação acima referida, poderá ocasionar no não pagamento do benefício, o qual não poderá ser posteriormente questionado, tendo em vista minha obrigação de informar sobre as coberturas por mim utilizadas nos últimos 60 (sessenta) meses.",
                Relatorio.Alignment.Justified);

            AddNewLine(1);

            AddParagraph("Por ser expressão da verdade firmo à presente.", Relatorio.Alignment.Center);

            AddNewLine(2);

            AddSignature();
        }
    }
}
