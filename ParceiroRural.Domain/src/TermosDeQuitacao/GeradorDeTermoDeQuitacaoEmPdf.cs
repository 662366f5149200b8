/*
 * Renders a TERMO DE QUITAÇÃO as PDF bytes. Gerar loads the term by id from the context and picks
 * the creditor data from the term's Tipo. It then writes the title and the creditor, beneficiary,
 * settled-debt, declaration, place-and-date and signature sections, in that order, to an A4
 * iTextSharp document over a memory stream. The section methods share _document, _termoDeQuitacao,
 * _credora and the static fonts, and Gerar fills all of these before calling them, so the section
 * methods only work from inside Gerar. Nothing is written back to the context.
 */
using iTextSharp.text;
using iTextSharp.text.pdf;
using ParceiroRural.Domain.Configuracoes;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.IO;
using System.Linq;
using IronBug.Helpers;

namespace ParceiroRural.Domain.TermosDeQuitacao
{
    /// <summary>
    /// Holds per-call state in instance fields, so one Gerar call sets up everything the private
    /// section methods read.
    /// </summary>
    public class GeradorDeTermoDeQuitacaoEmPdf : IGeradorDeTermoDeQuitacaoEmPdf
    {
        private readonly IConfiguracoes _configuracoes;
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Set by Gerar; the section methods read the beneficiary, the debt, the registros and
        /// Particularidade through it.
        /// </summary>
        private TermoDeQuitacao _termoDeQuitacao;
        /// <summary>
        /// Creditor data chosen by RecuperarCredora from the term's Tipo; it is null when the Tipo
        /// matches neither case.
        /// </summary>
        private CredoraViewModel _credora;
        /// <summary>
        /// Document being written; the using in Gerar creates and disposes it, and every section
        /// method adds its content here.
        /// </summary>
        private Document _document;

        /// <summary>
        /// Static, so every instance shares these fonts; each Gerar call reassigns all ten before
        /// writing. The sections use size 20 for the title and sizes 12, 10 and 8 in normal, bold
        /// or italic.
        /// </summary>
        protected static Font FontTitulo,
                              Font12Normal,
                              Font12Negrito,
                              Font12Italico,
                              Font10Normal,
                              Font10Negrito,
                              Font10Italico,
                              Font8Normal,
                              Font8Negrito,
                              Font8Italico;

        public GeradorDeTermoDeQuitacaoEmPdf(IParceiroRuralContext context, IConfiguracoes configuracoes)
        {
            _configuracoes = configuracoes;
            _context = context;
        }

        /// <summary>
        /// Returns the finished PDF as a byte array. The order matters: fonts come first, then the
        /// term, then the creditor (which reads the term's Tipo), then the document, because every
        /// section method depends on all three.
        /// </summary>
        public byte[] Gerar(int id)
        {
            // Despite the variable's name, this is the system fonts folder with a trailing
            // backslash, so file names can be appended directly; the files loaded are CALIBRI.TTF
            // and CALIBRIB.TTF.
            var arialPath = $"{Environment.GetFolderPath(Environment.SpecialFolder.Fonts)}\\";
            // Regular face, embedded in the PDF so a reader needs no installed copy; every font
            // except the title is built from it.
            var baseFontArial = BaseFont.CreateFont(arialPath + "CALIBRI.TTF", "windows-1254", BaseFont.EMBEDDED);

            // The title uses the bold file at size 20.
            FontTitulo = new Font(BaseFont.CreateFont(arialPath + "CALIBRIB.TTF", "windows-1254", BaseFont.EMBEDDED), 20);
            Font12Normal = new Font(baseFontArial, 12);
            Font12Negrito = new Font(baseFontArial, 12, Font.BOLD);
            Font12Italico = new Font(baseFontArial, 12, Font.ITALIC);
            Font10Normal = new Font(baseFontArial, 10);
            Font10Negrito = new Font(baseFontArial, 10, Font.BOLD);
            Font10Italico = new Font(baseFontArial, 10, Font.ITALIC);
            Font8Normal = new Font(baseFontArial, 8);
            Font8Negrito = new Font(baseFontArial, 8, Font.BOLD);
            Font8Italico = new Font(baseFontArial, 8, Font.ITALIC);

            // Loads the term by primary key through Find.
            _termoDeQuitacao = _context.TermosDeQuitacao.Find(id);
            // Must come after the Find, because the creditor is chosen from the term's Tipo.
            _credora = RecuperarCredora();

            // The writer binds the document to the stream, so whatever is added to the document is
            // encoded into the stream; the three are disposed in reverse order when the block
            // ends.
            using (_document = new Document(PageSize.A4))
            using (var stream = new MemoryStream())
            using (PdfWriter.GetInstance(_document, stream))
            {
                // Content can only be added after Open.
                _document.Open();

                _document.Add(new Paragraph("TERMO DE QUITAÇÃO", FontTitulo)
                {
                    Alignment = Element.ALIGN_CENTER
                });

                DocumentHelper.NewLine(_document);

                Credora();
                Beneficiario();
                DividaLiquidada();
                Frase();
                DocumentHelper.NewLine(_document, 2);
                CidadeEData();
                DocumentHelper.NewLine(_document);
                Assinatura();

                // Close completes the PDF in the stream before its bytes are copied, because
                // reading earlier would give an unfinished file; ToArray still works on a
                // MemoryStream after it is closed.
                _document.Close();
                return stream.ToArray();
            }
        }

        /// <summary>
        /// Writes section 1 as a three-column table at relative widths 40/30/30 over the full
        /// width. Each cell holds a small label, a line break and the value in bold. Row 1 is the
        /// name (span 2) plus CNPJ, row 2 is the address (span 3), and row 3 is Bairro, Cidade and
        /// CEP, so each row fills exactly three columns.
        /// </summary>
        private void Credora()
        {
            _document.Add(new Paragraph("1 - CREDORA")
            {
                SpacingAfter = 10f
            });

            var table = new PdfPTable(new[] { 40f, 30f, 30f })
            {
                WidthPercentage = 100
            };

            // Cells that need a span are built as PdfPCell explicitly; the plain AddCell(Phrase)
            // calls use the table's default cell settings and span one column.
            table.AddCell(
                new PdfPCell(new Phrase
                {
                    new Paragraph("1 - Denominação Social", Font10Normal),
                    Chunk.Newline,
                    new Paragraph(_credora.DenominacaoSocialCooperativa, Font10Negrito)
                })
                {
                    // Two of the three columns; the CNPJ cell completes the row.
                    Colspan = 2
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("2 - CNPJ", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_credora.CnpjCooperativa, Font10Negrito)
                }
            );

            table.AddCell(
                new PdfPCell(
                    new Phrase
                    {
                        new Paragraph("3 - Endereço Completo (Rua/Av.Número, complemento)", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_credora.EnderecoCooperativa, Font10Negrito)
                    }
                )
                {
                    // The address takes a whole row of its own.
                    Colspan = 3
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("4 - Bairro", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_credora.BairroCooperativa, Font10Negrito)
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("5 - Cidade", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_credora.CidadeCooperativa, Font10Negrito)
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("6 - CEP", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_credora.CepCooperativa, Font10Negrito)
                }
            );

            _document.Add(table);
        }

        /// <summary>
        /// Same layout and column arithmetic as Credora, filled from the term's Beneficiario.
        /// </summary>
        private void Beneficiario()
        {
            _document.Add(new Paragraph("2 - BENEFICIÁRIO(A)")
            {
                SpacingAfter = 10f
            });

            var table = new PdfPTable(new[] { 40f, 30f, 30f })
            {
                WidthPercentage = 100
            };

            table.AddCell(
                new PdfPCell(new Phrase
                {
                    new Paragraph("1 - Nome Completo/Denominação Social", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.Beneficiario.Nome, Font10Negrito)
                })
                {
                    Colspan = 2
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("2 - " + _termoDeQuitacao.Beneficiario.TipoDocumento.DisplayName(), Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.Beneficiario.Documento, Font10Negrito)
                }
            );

            table.AddCell(
                new PdfPCell(
                    new Phrase
                    {
                        new Paragraph("3 - Endereço Completo (Rua/Av.Número, complemento)", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.Beneficiario.Endereco, Font10Negrito)
                    }
                )
                {
                    Colspan = 3
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("4 - Bairro", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.Beneficiario.Bairro, Font10Negrito)
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("5 - Cidade", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.Beneficiario.Cidade, Font10Negrito)
                }
            );

            table.AddCell(
                new Phrase
                {
                    new Paragraph("6 - CEP", Font10Normal)
                    {
                        SpacingAfter = 5f
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.Beneficiario.Cep, Font10Negrito)
                }
            );

            _document.Add(table);
        }

        /// <summary>
        /// Writes section 3 as two tables. item numbers the labels in the order the cells are
        /// added, so a hidden field shifts every later number. With the due date shown, the labels
        /// run 1 to 5 and the registro headers 6 to 9; without it they run 1 to 4 and 5 to 8.
        /// </summary>
        private void DividaLiquidada()
        {
            int item = 0;
            _document.Add(new Paragraph("3 - DÍVIDA LIQUIDADA")
            {
                SpacingAfter = 10f
            });

            // Two columns at 70/30; Instrumento and the título number fill the first row.
            var table = new PdfPTable(new[] { 70f, 30f })
            {
                WidthPercentage = 100
            };

            table.AddCell(
                    new Phrase
                    {
                        new Paragraph((++item) + " - Instrumento", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.DividaLiquidada.TipoDeInstrumentoDeCredito.Descricao, Font10Negrito)
                    }
                );

            table.AddCell(
                    new Phrase
                    {
                        new Paragraph((++item) + " - Nº Título que está se liberando a garantia", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.DividaLiquidada.NumeroDoTitulo, Font10Negrito)
                    }
                );

            table.AddCell(
                    new PdfPCell(new Phrase
                    {
                        new Paragraph((++item) + " - Data da Celebração", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.DividaLiquidada.DataDaCelebracao.ToShortDateString(), Font10Negrito)
                    })
                    {
                        // With the due date hidden, the celebration date spans both columns so its
                        // row stays complete. With it shown, the date takes one column and the due
                        // date fills the other.
                        Colspan = _credora.DataVencimentoVisivel ? 1 : 2
                    }
                );

            if (_credora.DataVencimentoVisivel)
                table.AddCell(
                    new Phrase
                    {
                        new Paragraph((++item) + " - Data da Vencimento", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.DividaLiquidada.DataDeVencimento.ToShortDateString(), Font10Negrito)
                    }
                );

            table.AddCell(
                    new PdfPCell(new Phrase
                    {
                        new Paragraph((++item) + " - Valor Original", Font10Normal)
                        {
                            SpacingAfter = 5f
                        },
                        Chunk.Newline,
                        new Chunk(_termoDeQuitacao.DividaLiquidada.ValorOriginal.ToString("C"), Font10Negrito)
                    })
                    {
                        // Valor Original spans both columns, forming a row of its own.
                        Colspan = 2
                    }
                );

            _document.Add(table);

            // Four columns at relative widths 20/16/12/50; the widths are relative, so their sum
            // need not be 100. The table has a header row followed by one row per Registro, in the
            // order the collection enumerates them. With no registros, only the headers are
            // printed.
            table = new PdfPTable(new[] { 20f, 16f, 12f, 50f })
            {
                WidthPercentage = 100
            };

            table.AddCell(
                new Phrase((++item) + " - Número de Registro", Font10Normal)
            );

            table.AddCell(
                new Phrase((++item) + " - N. Matrícula", Font10Normal)
            );

            table.AddCell(
                new Phrase((++item) + " - Livro", Font10Normal)
            );

            table.AddCell(
                new Phrase((++item) + " - Nome do Registro/Cartório", Font10Normal)
            );

            // Each registro adds exactly four cells, which keeps the rows aligned under the
            // headers.
            foreach (var registro in _termoDeQuitacao.Registros)
            {
                table.AddCell(
                    new Phrase(registro.Numero, Font10Negrito)
                );
                table.AddCell(
                    new Phrase(registro.Matricula, Font10Negrito)
                );
                table.AddCell(
                    new Phrase(registro.Livro, Font10Negrito)
                );
                table.AddCell(
                    new Phrase(registro.Nome, Font10Negrito)
                );
            }

            _document.Add(table);
        }

        /// <summary>
        /// Writes the fixed declaration in 8-point text with CREDORA in bold. The term's
        /// Particularidade is then added as its own paragraph, but only when it contains
        /// non-whitespace text.
        /// </summary>
        private void Frase()
        {
            Phrase p = new Phrase();
            p.Add(new Chunk("A ", Font8Normal));
            p.Add(new Chunk("CREDORA ", Font8Negrito));
            // The trailing line breaks leave blank space between the declaration and what follows
            // it.
            p.Add(new Chunk(", neste ato representada por seus procuradores abaixo firmados, pelo presente e na melhor forma de direto, dá plena e geral quitação da totalidade da dívida proveniente do instrumento supramencionado, em face do que libera de ônus eventual constituição efetivada sobre todos os bens móveis e/ou dados em garantia, requer e autoriza o cancelamento dos registros públicos competentes.\n\n\n", Font8Normal));

            _document.Add(p);

            if (!string.IsNullOrWhiteSpace(_termoDeQuitacao.Particularidade)) 
                _document.Add(
                    new Paragraph(_termoDeQuitacao.Particularidade, Font8Normal)
                );
        }


        /// <summary>
        /// Writes the creditor's city and the date, centred, as "{city}, {day} de {month} de
        /// {year}". The day is the plain integer with no leading zero, and the month is its full
        /// name in App.CulturaPadrao passed through ToUpperFirstLetter(true). The date is the
        /// moment of generation, not the term's Data.
        /// </summary>
        private void CidadeEData()
        {
            var date = DateTime.Now;
            var mes = date.ToString("MMMM", App.CulturaPadrao).ToUpperFirstLetter(true);

            var p = new Paragraph($"{_credora.CidadeCooperativa}, {date.Day} de {mes} de {date.Year}", Font12Normal);

            p.Alignment = Element.ALIGN_CENTER;

            _document.Add(p);
        }

        /// <summary>
        /// Writes a centred signature line with the creditor's DenominacaoSocialCooperativa beneath
        /// it.
        /// </summary>
        private void Assinatura()
        {
            var p = new Paragraph("___________________________________________________________________________________", Font12Normal);

            p.Alignment = Element.ALIGN_CENTER;

            _document.Add(p);

            p = new Paragraph(_credora.DenominacaoSocialCooperativa, Font12Normal);

            p.Alignment = Element.ALIGN_CENTER;

            _document.Add(p);
        }

        /// <summary>
        /// Maps the term's Tipo to the creditor shown in the PDF, and any other Tipo returns null.
        /// Cooperativa takes its name from configuration and shows the due date. Banco uses a fixed
        /// name and hides the due date, which changes the layout and numbering in DividaLiquidada.
        /// Both cases share the same CNPJ, address, Bairro, city and CEP values.
        /// </summary>
        private CredoraViewModel RecuperarCredora()
        {
            switch (_termoDeQuitacao.Tipo)
            {
                case Enums.TipoDeTermoDeQuitacao.Cooperativa:
                    return new CredoraViewModel
                    {
                        DenominacaoSocialCooperativa = 
                                _configuracoes.DenominacaoSocialDoTermoDeQuitacao,
                        CnpjCooperativa = "00.000.000/0001-00",
                        EnderecoCooperativa = "Rua Exemplo, 100",
                        BairroCooperativa = "Centro",
                        CidadeCooperativa = "Cidade Exemplo - PR",
                        CepCooperativa = "00000-000",
                        DataVencimentoVisivel = true
                    };

                case Enums.TipoDeTermoDeQuitacao.Banco:
                    return new CredoraViewModel
                    {
                        DenominacaoSocialCooperativa = "Banco Cooperativo Exemplo S.A",
                        CnpjCooperativa = "00.000.000/0001-00",
                        EnderecoCooperativa = "Rua Exemplo, 100",
                        BairroCooperativa = "Centro",
                        CidadeCooperativa = "Cidade Exemplo - PR",
                        CepCooperativa = "00000-000",
                        DataVencimentoVisivel = false
                    };

                default:
                    return null;
            }
        }
    }
}
