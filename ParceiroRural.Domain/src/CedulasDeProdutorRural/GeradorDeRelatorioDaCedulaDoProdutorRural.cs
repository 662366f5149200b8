/*
 * Builds a PDF for a proposal's CedulaDoProdutorRural and returns its bytes. Gerar loads the
 * proposal together with the CPR's culture type and that type's unit, and turns each non-null CPR
 * or proposal value into a "label: value" line in _informacoes. It then writes a title, a fixed
 * declaration, those lines as one paragraph and a signature block onto an A4 iTextSharp document
 * held in memory. The private Adicionar* methods are the only writers of that shared list, which
 * is read once when the paragraph text is assembled.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.IO;
using System.Linq;

namespace ParceiroRural.Domain.CedulasDeProdutorRural
{
    internal sealed class GeradorDeRelatorioDaCedulaDoProdutorRural : IGeradorDeRelatorioDaCedulaDoProdutorRural
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Lines of the report body in insertion order; each entry becomes one line of the body
        /// paragraph.
        /// </summary>
        private readonly List<string> _informacoes = new List<string>();

        public GeradorDeRelatorioDaCedulaDoProdutorRural(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(int idProposta)
        {
            // Include loads the CPR, its TipoDeCultura and that type's UnidadeDeMedida in the same
            // query, since all three are read below; FirstOrDefault gives null for an unknown id.
            Proposta proposta = _context.Propostas
                .Include(q => q.CedulaDoProdutorRural.TipoDeCultura.UnidadeDeMedida)
                .FirstOrDefault(q => q.Id == idProposta);

            CedulaDoProdutorRural cpr = proposta?.CedulaDoProdutorRural;

            // A missing proposal, CPR or culture type yields an empty byte array instead of a PDF,
            // so callers must treat zero length as nothing generated.
            if (proposta == null || cpr?.TipoDeCultura == null)
            {
                return Array.Empty<byte>();
            }

            // Suffix for the commercialization labels: a unit named "kg" gives " [ kg ]", so the
            // label reads "Quantidade [ kg ] do termo de depósito"; with no unit the suffix is
            // empty.
            var unidade = cpr.TipoDeCultura.UnidadeDeMedida != null ? $" [ {cpr.TipoDeCultura.UnidadeDeMedida.Nome} ]" : "";

            // The order of these calls is the order of the lines in the PDF. Values formatted with
            // "n2" follow the current culture, so 1234.5 becomes "1.234,50" under pt-BR; values
            // passed unformatted print through their own ToString.
            AdicionarCampo("Tipo de cultura", cpr.TipoDeCultura.Nome);
            AdicionarCampo("Unidade de medida", cpr.TipoDeCultura.UnidadeDeMedida?.Nome);
            AdicionarCampo("Área total (ha)", cpr.AreaTotal?.ToString("n2"));
            AdicionarCampo("Produtividade esperada (ha)", cpr.ProdutividadeEsperadaPorHectare);
            AdicionarCampo("Safras / Prazo (anos)", cpr.Safras);
            AdicionarCampo("Tipo de animal", cpr.TipoDeAnimal?.Nome);
            AdicionarCampo("Tipo de ovo", cpr.TipoDeOvo?.DisplayName());
            AdicionarCampo("Quantidade Total (animais/cabeças)", cpr.QuantidadeTotalDeAnimais);
            AdicionarCampo("Quantidade (animais/cabeças)", cpr.QuantidadeDeAnimais);
            AdicionarCampo("Produtividade esperada por animal", cpr.ProdutividadeEsperadaPorAnimal);
            AdicionarCampo("Produção total", cpr.ProducaoTotal);
            AdicionarCampo("Preço unitário esperado", cpr.PrecoUnitarioEsperado?.ToString("n2"));
            AdicionarCampo("Quantidade de produto da CPR", cpr.QuantidadeDeProdutoDaCpr);
            AdicionarCampo("Fase de produção", cpr.FaseDeProducao?.DisplayName());
            AdicionarCampo("Regime de criação", cpr.RegimeDeCriacao?.DisplayName());
            AdicionarCampo("Data inicial de plantio", proposta.DataInicialDePlantio?.ToShortDateString());
            AdicionarCampo("Data final de plantio", proposta.DataFinalDePlantio?.ToShortDateString());
            AdicionarCampo("Data inicial de colheita", proposta.DataInicialDeColheita?.ToShortDateString());
            AdicionarCampo("Data final de colheita", proposta.DataFinalDeColheita?.ToShortDateString());
            AdicionarCampo("Períodos (anos)", cpr.Periodos);
            AdicionarCampo("Produção total esperada", Helpers.CedulaDoProdutorRuralHelper.CalcularProducaoTotalEsperada(cpr)?.ToString("n2"));
            AdicionarCampo("Quantidade", cpr.QuantidadeParaJuridica);
            AdicionarCampo("Anos / Exercícios", cpr.AnosExercicioParaJuridica);
            AdicionarCampo("Produção total", Helpers.CedulaDoProdutorRuralHelper.CalcularProducaoTotalParaJuridica(cpr));
            AdicionarCampo("Preço unitário", cpr.PrecoUnitarioParaJuridica);
            AdicionarCampo($"Quantidade{unidade} do termo de depósito", cpr.QuantidadeDoTermoDeDepositoDaComercializacao);
            AdicionarCampo($"Preço unitário{unidade}", cpr.PrecoUnitarioDaComercializacao?.ToString("n2"));
            AdicionarCampo("Valor total à comercializar", Helpers.CedulaDoProdutorRuralHelper.CalcularValorTotalAComercializar(cpr)?.ToString("n2"));
            AdicionarCampo("Valor financiado", proposta.Valor.ToString("n2"));
            // The empty entry becomes a blank line between the fields and the financing purpose.
            AdicionarQuebraDeLinha();

            if (cpr.FinalidadeDoFinanciamento != null)
            {
                AdicionarInformacao($"Finalidade do financiamento:\n{cpr.FinalidadeDoFinanciamento}");
            }

            using (var ms = new MemoryStream())
            {
                Font fonteTitulo = FontFactory.GetFont("Arial", 14, Font.BOLD);
                Font fonteParagrafo = FontFactory.GetFont("Arial", 12, Font.NORMAL);

                Document doc = new Document(PageSize.A4);
                PdfWriter writer = PdfWriter.GetInstance(doc, ms);
                writer.PageEvent = new PageEvent();

                doc.Open();

                DocumentHelper.NewLine(doc, 2);
                DocumentHelper.AddParagraph(doc, "CÉDULA DO PRODUTOR RURAL", fonteTitulo, DocumentHelper.Alignment.Center);
                DocumentHelper.NewLine(doc, 1);
                DocumentHelper.AddParagraph(doc, "Declaro para os devidos fins, que são verdadeiras as informações prestadas abaixo para finalidade da contratação desta CPR.", fonteParagrafo);
                DocumentHelper.NewLine(doc, 1);

                var texto = "";
                // Each entry is followed by "\n", so the empty separator entry shows as a blank
                // line and the body ends with a trailing newline.
                foreach (var item in _informacoes)
                    texto += $"{item}\n";

                DocumentHelper.AddParagraph(doc, texto, fonteParagrafo);

                DocumentHelper.NewLine(doc, 1);
                DocumentHelper.AddSignature(doc, proposta, fonteParagrafo);

                // Close finishes the PDF before the bytes are read; MemoryStream.ToArray still
                // works if the writer has closed the stream.
                doc.Close();

                return ms.ToArray();
            }
        }

        private void AdicionarInformacao(string informacao)
        {
            _informacoes.Add(informacao);
        }

        /// <summary>
        /// A null value drops the whole line, label included; any non-null value, even an empty
        /// string, is written as "nome: dado".
        /// </summary>
        private void AdicionarCampo(string nome, object dado)
        {
            if (dado != null)
            {
                AdicionarInformacao($"{nome}: {dado}");
            }
        }

        private void AdicionarQuebraDeLinha()
        {
            AdicionarInformacao("");
        }
    }
}
