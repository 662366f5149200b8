/*
 * Builds the PDF discharge term for a proposal. The constructor lets RelatorioPdf load the
 * proposal by IdProposta and open the document, then picks a template from the term's Tipo. The
 * template supplies the creditor identity, the city and the signature name, and decides whether a
 * due date is shown. Gerar, run through GetBytes, writes in a fixed order: title, then the
 * creditor, beneficiary and settled-debt tables, then the discharge clause, optional particulars,
 * city with the current date, and the signature line. Beneficiary, debt and registry data all come
 * from the TermoDeQuitacao passed in.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;
using ParceiroRural.Domain.Helpers;
using DraleVel.Enumeradores;
using TelroZa.Context;
using TelroZa.Relatorios.Componentes.RelatorioTermoQuitacao;
using PrivatraUtil3;

namespace TelroZa.Relatorios
{
    public class DeclaracaoDeTermoDeQuitacao : RelatorioPdf
    {
        /// <summary>
        /// Source of the beneficiary, debt, registry and particulars data; it is set once in the
        /// constructor.
        /// </summary>
        private readonly TermoDeQuitacao _termoDeQuitacao;
        /// <summary>
        /// Chosen once from Tipo; every creditor field and the due-date switch are read from it.
        /// </summary>
        private readonly ITemplateTermoQuitacao _template;

        /// <summary>
        /// The base constructor runs first, so the proposal is loaded and the PDF writer opened
        /// before the type check below.
        /// </summary>
        public DeclaracaoDeTermoDeQuitacao(TermoDeQuitacao termoDeQuitacao) : base(termoDeQuitacao.IdProposta)
        {
            _termoDeQuitacao = termoDeQuitacao;

            // Tipo is cast without a range check; any value that is neither Cooperativa nor Banco
            // reaches the default branch.
            var tipoDeTermoDeQuitacao = (TipoTermoDeQuitacao) _termoDeQuitacao.Tipo;
            switch (tipoDeTermoDeQuitacao)
            {
                case TipoTermoDeQuitacao.Cooperativa:
                    _template = new TemplateNormalTermoQuitacao();
                    break;
                    
                case TipoTermoDeQuitacao.Banco:
                    _template = new TemplateBancoTermoQuitacao();
                    break;
                    
                default:
                    // The constructor throws, so no report object exists without a template.
                    throw new ArgumentOutOfRangeException();
            }
        }


        /// <summary>
        /// The call order here is the order on the page, because each helper appends to Documento
        /// directly.
        /// </summary>
        protected override void Gerar()
        {
            AddNewPage();
            AddTitle("TERMO DE QUITAÇÃO");

            AddNewLine();
            TabelaCredor();
            TabelaDoBeneficiario();
            TabelaDaDividaLiquidada();

            // Built from separate chunks so that only CREDORA is bold inside the 8pt clause.
            Documento.Add(new Phrase()
            {
                new Chunk("A ", Font8Normal),
                new Chunk("CREDORA ", Font8Negrito),
                new Chunk(", neste ato representada por seus procuradores abaixo firmados, pelo presente e na melhor forma de direto, dá plena e geral quitação da totalidade da dívida proveniente do instrumento supramencionado, em face do que libera de ônus eventual constituição efetivada sobre todos os bens móveis e/ou dados em garantia, requer e autoriza o cancelamento dos registros públicos competentes.", Font8Normal)
            });

            AddNewLine();
            Particularidades();

            AddNewLine();
            CidadeEData();

            AddNewLine();
            Assinatura();
        }

        private void Particularidades()
        {
            // Null, empty or whitespace-only particulars add nothing, not even a blank paragraph.
            if (String.IsNullOrWhiteSpace(_termoDeQuitacao.Particularidade))
            {
                return;
            }

            AddParagraph(_termoDeQuitacao.Particularidade, Font8Normal);
        }

        private void CidadeEData()
        {
            // Uses the moment the PDF is generated, not a date stored on the term or on the
            // proposal.
            var data = DateTime.Now;

            // Month name comes from App.CulturaPadrao and passes through ToUpperFirstLetter(true);
            // the line reads "{city}, {day} de {month} de {year}", with the day not zero-padded.
            var mes = data.ToString("MMMM", App.CulturaPadrao).ToUpperFirstLetter(true);
            AddParagraph($"{_template.CidadeCooperativa}, {data.Day} de {mes} de {data.Year}", Font12Normal, Alignment.Center);
        }

        private void Assinatura()
        {
            // A fixed run of underscores forms the signature line, centered above the creditor's
            // name.
            AddParagraph("___________________________________________________________________________________", Font12Normal, Alignment.Center);
            AddParagraph(_template.DenominacaoSocialCooperativa, Font12Normal, Alignment.Center);
        }

        private void TabelaCredor()
        {
            // Section heading in iText's default font; SpacingAfter 10 separates it from the
            // table.
            Documento.Add(new Paragraph("1 - CREDORA")
            {
                SpacingAfter = 10
            });
            
            // Relative widths 40/30/30 across the full page width. The cells below fill exactly
            // three rows: name spanning 2 plus CNPJ, address spanning 3, then bairro, cidade and
            // CEP. iText does not draw an unfinished row, so any change to a span must keep each
            // row at three columns.
            var tabela = new PdfPTable(new float[] {40, 30, 30})
            {
                WidthPercentage = 100
            };

            // Label in normal weight, value in bold, separated by Chunk.Newline; every cell below
            // repeats this pattern.
            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph("1 - Denominação Social", Font10Normal),
                Chunk.Newline,
                new Paragraph(_template.DenominacaoSocialCooperativa, Font10Negrito)
            })
            {
                Colspan = 2
            });
            
            // AddCell(Phrase) uses the table's default cell, one column wide, which completes the
            // first row.
            tabela.AddCell(new Phrase
            {
                new Paragraph("2 - CNPJ", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_template.CnpjCooperativa, Font10Negrito)
            });

            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph("3 - Endereço Completo (Rua/Av.Número, complemento)", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_template.EnderecoCooperativa, Font10Negrito)
            })
            {
                Colspan = 3
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("4 - Bairro", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline, 
                new Chunk(_template.BairroCooperativa, Font10Negrito)
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("5 - Cidade", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_template.CidadeCooperativa, Font10Negrito)
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("6 - CEP", Font10Normal)
                {
                    SpacingAfter = 5
                }, 
                Chunk.Newline,
                new Chunk(_template.CepCooperativa, Font10Negrito)
            });

            Documento.Add(tabela);
        }
        
        private void TabelaDoBeneficiario()
        {
            // Cast to TipoDocumento so that its Description() becomes the label of field 2.
            var tipoDocumento = (TipoDocumento) _termoDeQuitacao.Beneficiario.TipoDocumento;
            Documento.Add(new Paragraph("2 - BENEFICIÁRIO(A)")
            {
                SpacingAfter = 10
            });
           
            // Same 40/30/30 three-row layout as the creditor table, filled from Beneficiario.
            var tabela = new PdfPTable(new float[] {40, 30, 30})
            {
                WidthPercentage = 100
            };

            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph("1 - Nome Completo/Denominação Social", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.Beneficiario.Nome, Font10Negrito)
            })
            {
                Colspan = 2
            });
            
            tabela.AddCell(new Phrase
            {
                new Paragraph("2 - " + tipoDocumento.Description(), Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.Beneficiario.Documento, Font10Negrito)
            });

            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph("3 - Endereço Completo (Rua/Av.Número, complemento)", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.Beneficiario.Endereco, Font10Negrito)
            })
            {
                Colspan = 3
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("4 - Bairro", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline, 
                new Chunk(_termoDeQuitacao.Beneficiario.Bairro, Font10Negrito)
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("5 - Cidade", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.Beneficiario.Cidade, Font10Negrito)
            });

            tabela.AddCell(new Phrase
            {
                new Paragraph("6 - CEP", Font10Normal)
                {
                    SpacingAfter = 5
                }, 
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.Beneficiario.Cep, Font10Negrito)
            });

            Documento.Add(tabela);
        }

        private void TabelaDaDividaLiquidada()
        {
            // Running field number. Each label pre-increments it, so every later number shifts
            // down by one when the due-date field is hidden.
            var indice = 0;
            
            Documento.Add(new Paragraph("3 - DÍVIDA LIQUIDADA")
            {
                SpacingAfter = 10
            });
            
            // Two columns at 70/30; instrument and title number share the first row.
            var tabela = new PdfPTable(new float[] {70, 30})
            {
                WidthPercentage = 100
            };

            tabela.AddCell(new Phrase
            {
                new Paragraph($"{++indice} - Instrumento", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.DividaLiquidada.TipoDeInstrumentoDeCredito.Descricao, Font10Negrito)
            });
            
            tabela.AddCell(new Phrase
            {
                new Paragraph($"{++indice} - Nº Título que está se liberando a garantia", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.DividaLiquidada.NumeroDoTitulo, Font10Negrito)
            });
            
            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph($"{++indice} - Data da Celebração", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.DividaLiquidada.DataDaCelebracao.ToShortDateString(), Font10Negrito)
            })
            {
                // With the due date hidden, the celebration date spans both columns to close its
                // row. With it shown, the date takes one column and the due-date cell completes
                // the row.
                Colspan = _template.DataVencimentoVisivel ? 1 : 2
            });

            if (_template.DataVencimentoVisivel)
            {
                tabela.AddCell(new Phrase
                {
                    new Paragraph($"{++indice} - Data da Vencimento", Font10Normal)
                    {
                        SpacingAfter = 5
                    },
                    Chunk.Newline,
                    new Chunk(_termoDeQuitacao.DividaLiquidada.DataDeVencimento.ToShortDateString(), Font10Negrito)
                });
            }
            
            // Spans both columns so the value sits alone on the last row. ToString("C") formats it
            // with the current thread culture, not the App.CulturaPadrao used for the month name.
            tabela.AddCell(new PdfPCell(new Phrase
            {
                new Paragraph($"{++indice} - Valor Original", Font10Normal)
                {
                    SpacingAfter = 5
                },
                Chunk.Newline,
                new Chunk(_termoDeQuitacao.DividaLiquidada.ValorOriginal.ToString("C"), Font10Negrito)
            })
            {
                Colspan = 2
            });
            
            // The first table is added to the document before the variable is reused for the
            // registry grid.
            Documento.Add(tabela);

            // Four-column registry grid at widths 20/16/12/50. Its header row continues the field
            // numbering: 6 to 9 when the due date is shown, 5 to 8 when it is hidden.
            tabela = new PdfPTable(new float[] {20, 16, 12, 50})
            {
                WidthPercentage = 100
            };

            tabela.AddCell(new Phrase($"{++indice} - Número de Registro", Font10Normal));
            tabela.AddCell(new Phrase($"{++indice} - N. Matrícula", Font10Normal));
            tabela.AddCell(new Phrase($"{++indice} - Livro", Font10Normal));
            tabela.AddCell(new Phrase($"{++indice} - Nome do Registro/Cartório", Font10Normal));
            
            
            // One row per registry entry, in collection order; with no entries only the header row
            // appears.
            foreach (var registro in _termoDeQuitacao.Registros)
            {
                tabela.AddCell(new Phrase(registro.Numero, Font10Negrito));
                tabela.AddCell(new Phrase(registro.Matricula, Font10Negrito));
                tabela.AddCell(new Phrase(registro.Livro, Font10Negrito));
                tabela.AddCell(new Phrase(registro.Nome, Font10Negrito));
            }
            
            Documento.Add(tabela);
        }
    }
}
