/*
 * Attaches the proposal to a report and supplies content blocks shared by proposal-based reports:
 * a member signature block and a note explaining the term safra.
 */
using iTextSharp.text;
using ParceiroRural.Domain.Helpers;
using TelroZa.BLL;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.Relatorios
{
    public abstract class RelatorioProposta : Relatorio
    {
        public Proposta Proposta
        {
            get;
            private set;
        }

        /// <summary>
        /// Implicitly calls the parameterless Relatorio constructor, so a new Document is created.
        /// </summary>
        protected RelatorioProposta(Proposta proposta)
        {
            Proposta = proposta;
        }

        protected RelatorioProposta(Proposta proposta, Document documento) : base(documento)
        {
            Proposta = proposta;
        }

        public void AddSignature()
        {
            var associado = Proposta.Associado;
            var municipio = associado.UnidadeAtendimento.Cidade;
            // The date comes from the proposal's creation, unlike the discharge term, which uses
            // the current date.
            var criacao = Proposta.DataRealDeCriacao();
            var mes = criacao.ToString("MMMM", App.CulturaPadrao).ToUpperFirstLetter(true);

            AddCenteredParagraph($"{municipio.Nome} - {municipio.Uf}, {criacao.Day} de {mes} de {criacao.Year}");
            AddCenteredParagraph("______________________________");
            AddCenteredParagraph("Nome: " + associado.Nome);
            // Any document that IsCPF does not recognize is labelled CNPJ.
            var tipoDocumento = associado.Documento.IsCPF() ? "CPF" : "CNPJ";
            AddCenteredParagraph(tipoDocumento + ": " + associado.Documento);
            AddCenteredParagraph("C/C: " + associado.ContaCorrente);
        }

        public void AddWarnSafra()
        {
            AddNewLine();
            AddParagraph("Importante!", Font12Negrito);
            AddParagraph("Safra: corresponde à época de desenvolvimento do empreendimento. Por exemplo: safra de verão, inverno ou pecuária.");
        }
    }
}
