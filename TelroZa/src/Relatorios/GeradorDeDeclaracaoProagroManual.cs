/*
 * Adds a page acknowledging the Proagro beneficiary instructions when the manual Proagro
 * declaration type is selected. It fills in the associate's name and document with a CPF/CNPJ
 * label and leaves address blanks to fill by hand. It ends with a centered affirmation and the
 * signature.
 */
using iTextSharp.text;
using System.Collections.Generic;
using System.Linq;
using TelroZa.Context;
using TelroZa.Relatorios;
using PrivatraUtil3;

namespace TelroZa.Relatorios
{
    public sealed class GeradorDeDeclaracaoProagroManual : RelatorioProposta, IGeradorDeRelatorio
    {
        readonly List<int> _declaracoes;

        public GeradorDeDeclaracaoProagroManual(Proposta proposta, Document document, List<int> declaracoes) 
            : base(proposta, document)
        {
            _declaracoes = declaracoes;
        }

        public bool DeveSerAdicionado()
        {
            return _declaracoes.Any(d => d == (int)DraleVel.Enumeradores.TipoDeclaracao.DeclaracaoProagroManual);
        }

        public void Adicionar()
        {
            // Starts the page by calling NewPage on Documento directly instead of the inherited
            // AddNewPage used by the other generators.
            Documento.NewPage();

            AddTitle("DECLARAÇÃO");

            AddNewLine(5);

            // The label is computed once before the text is assembled. A document that fails IsCPF
            // is labelled CNPJ.
            var tipoDocumento = Proposta.Associado.Documento.IsCPF() ? "CPF" : "CNPJ";

            // The paragraph is built by plain concatenation. A null name or document would render
            // as empty text within the sentence.
            var paragrafo = "            Eu, " + Proposta.Associado.Nome + ", brasileiro, ______, inscrito no " + tipoDocumento + 
                " sob n. " + Proposta.Associado.Documento + ", residente e domiciliado na Rua ________________, n. ____, na cidade de_____________, Estado do ________, " +
                "DECLARO PARA OS DEVIDOS FINS DE DIREITO que tenho pleno conhecimento e ciência das disposições constantes no Manual de Crédito Rural – " +
                "Resumo de Instruções para o Beneficiário do Proagro, que pode ser acessado pelo endereço eletrônico www.bcb.gov.br, ou ainda, " +
                "https://www.bcb.gov.br/content/estabilidadefinanceira/proagro_docs/resumo_instrucoes_Proagro.pdf, também disponível nas Agências do Belterel, não podendo em hipótese alguma alegar " +
                "desconhecimento do conteúdo e das exigências do referido documento.";

            AddParagraph(paragrafo, Relatorio.Alignment.Justified);

            AddNewLine(2);

            AddParagraph("Por ser expressão da verdade firmo à presente.", Relatorio.Alignment.Center);

            AddNewLine(2);

            AddSignature();
        }
    }
}
