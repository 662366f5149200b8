/*
 * Produces one merged PDF of environmental-responsibility declarations for an agricultural
 * proposal, one declaration per city of its registrations that has a declaration configured. For
 * each city, Gerar adds the generated declaration to the _arquivos list and then, when the
 * declaration has a path, the stored attachment file. AdicionarAnexoAdicional reads that file
 * through the storage service. PdfHelper.Merge then receives the list in that order.
 */
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Relatorios;
using iTextSharp.text;
using iTextSharp.text.pdf;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ParceiroRural.Domain.DeclaracoesDeResponsabilidadeAmbiental
{
    internal sealed class GeradorDeDeclaracaoDeResponsabilidadeAmbiental : IGeradorDeDeclaracaoDeResponsabilidadeAmbiental
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFileStorageService _fileStorageService;
        private readonly Font _header1 = FontFactory.GetFont("Arial", 14, Font.BOLD);
        private readonly Font _default = FontFactory.GetFont("Arial", 12, Font.NORMAL);
        /// <summary>
        /// Accumulates the PDF byte arrays in the order they must appear in the merged output.
        /// </summary>
        private readonly List<byte[]> _arquivos = new List<byte[]>();

        public GeradorDeDeclaracaoDeResponsabilidadeAmbiental(IParceiroRuralContext context, IFileStorageService fileStorageService)
        {
            _context = context;
            _fileStorageService = fileStorageService;
        }

        public byte[] Gerar(int idProposta)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == idProposta);
            // Returns an empty array unless a culture can be found, directly or through the
            // subculture, and that culture is agricultural; a missing proposal also leads here
            // because both null-conditional checks yield null.
            if (proposta?.TipoDeCultura == null && proposta?.TipoDeSubcultura == null || !(proposta?.TipoDeCultura ?? proposta.TipoDeSubcultura.TipoDeCultura).Agricola)
            {
                return Array.Empty<byte>();
            }
            // Each registration contributes its own city, or its registry office's city when it
            // has none; only cities with a declaration are kept, and Distinct drops duplicate
            // entries.
            var matriculas = proposta
                .AnalisesTecnicaMatriculas
                .Select(q => q.Matricula.Cidade ?? q.Matricula.Oficio.Cidade).Where(q => q.DeclaracaoDeResponsabilidadeAmbiental != null)
                .Distinct()
                .ToList();

            if (!matriculas.Any())
            {
                return Array.Empty<byte>();
            }

            foreach (var cidade in matriculas)
            {
                DeclaracaoDeResponsabilidadeAmbiental declaracao = cidade.DeclaracaoDeResponsabilidadeAmbiental;
                using (var stream = new MemoryStream())
                {
                    // A document exactly 14 characters long is labelled CPF; any other length is
                    // labelled CNPJ.
                    var tipoDocumento = proposta.Associado.Documento.Length == 14 ? "CPF" : "CNPJ";
                    Document document = new Document(PageSize.A4);

                    PdfWriter writer = PdfWriter.GetInstance(document, stream);
                    writer.PageEvent = new PageEvent();

                    document.Open();
                    DocumentHelper.AddParagraph(document, $"Declaração de responsabilidade ambiental quanto ao uso de agrotóxico no município de {cidade.Nome}/{cidade.Uf}", _header1);
                    DocumentHelper.NewLine(document, 1);

                    // When there is no attachment file the clause is null, which interpolation
                    // writes as nothing, so the sentence leaves out the mention of the annex copy.
                    var inserirTexto = declaracao.CaminhoDoArquivo == null ? null : "estou recebendo uma cópia do documento “Anexo – Orientações quanto ao uso de agrotóxicos” e";

                    var texto = $"Eu, {proposta.Associado.Nome}, portador do {tipoDocumento} {proposta.Associado.Documento}, " +
                                $"residente e domiciliado no município de _____________, à rua ___________________, N° ______, venho por meio desta declarar que {inserirTexto} me comprometo a observar as orientações estabelecidas através {declaracao.Complemento}.";

                    DocumentHelper.AddParagraph(document, texto, _default, DocumentHelper.Alignment.Justified);
                    DocumentHelper.NewLine(document);
                    DocumentHelper.AddParagraph(document, "Por ser verdade, firmo a presente.", _default);
                    DocumentHelper.NewLine(document);
                    DocumentHelper.AddSignature(document, proposta, _default);
                    document.Close();

                    _arquivos.Add(stream.ToArray());
                }

                // Adding the attachment right after the city's declaration keeps each annex next
                // to its own declaration in the merged file.
                AdicionarAnexoAdicional(declaracao);
            }

            return PdfHelper.Merge(_arquivos);
        }

        private void AdicionarAnexoAdicional(DeclaracaoDeResponsabilidadeAmbiental declaracao)
        {
            if (declaracao.CaminhoDoArquivo == null)
            {
                return;
            }

            _arquivos.Add(_fileStorageService.LoadFromFile(declaracao));
        }
    }
}
