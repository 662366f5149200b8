/*
 * Base of the report classes: it holds the iText Document that every helper writes to, plus a
 * shared set of Calibri fonts. The fonts are built once per process in the static constructor and
 * reused by all subclasses. The content helpers append paragraphs to Documento in call order, so
 * subclasses lay out a page purely by the sequence of their calls.
 */
using System;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace TelroZa.Relatorios
{
    public abstract class Relatorio
    {
        #region Fonts

        private static readonly Font FontTitulo;
        protected static readonly Font Font12Normal;
        protected static readonly Font Font12Negrito;
        protected static readonly Font Font12Italico;
        protected static readonly Font Font10Normal;
        protected static readonly Font Font10Negrito;
        protected static readonly Font Font10Italico;
        protected static readonly Font Font8Normal;
        protected static readonly Font Font8Negrito;
        protected static readonly Font Font8Italico;

        /// <summary>
        /// Reads CALIBRI.TTF and CALIBRIB.TTF from the system Fonts folder with the windows-1254
        /// encoding, embedded in the PDF. If either file cannot be loaded, the exception escapes a
        /// static constructor, and every later use of any Relatorio type fails with
        /// TypeInitializationException.
        /// </summary>
        static Relatorio()
        {
            var pasta = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\";
            var calibri = BaseFont.CreateFont(pasta + "CALIBRI.TTF", "windows-1254", true);
            var calibriBold = BaseFont.CreateFont(pasta + "CALIBRIB.TTF", "windows-1254", true);
            // The title uses the separate bold face at 20pt and is private; subclasses reach it
            // only through AddTitle.
            FontTitulo = new Font(calibriBold, 20);

            Font12Normal = new Font(calibri, 12);
            Font12Negrito = new Font(calibri, 12, Font.BOLD);
            Font12Italico = new Font(calibri, 12, Font.ITALIC);

            Font10Normal = new Font(calibri, 10);
            Font10Negrito = new Font(calibri, 10, Font.BOLD);
            Font10Italico = new Font(calibri, 10, Font.ITALIC);

            Font8Normal = new Font(calibri, 8);
            Font8Negrito = new Font(calibri, 8, Font.BOLD);
            Font8Italico = new Font(calibri, 8, Font.ITALIC);
        }

        #endregion

        public Document Documento
        {
            get;
            private set;
        }

        /// <summary>
        /// Starts a fresh Document; RelatorioPdf later attaches a writer to it and opens it.
        /// </summary>
        protected Relatorio()
        {
            Documento = new Document();
        }

        /// <summary>
        /// Shares a caller's Document so that several generators can write into one PDF.
        /// </summary>
        protected Relatorio(Document documento)
        {
            Documento = documento;
        }

        /// <summary>
        /// Each blank line is a 12pt paragraph holding a single space; a count of zero or less adds
        /// nothing.
        /// </summary>
        protected void AddNewLine(Int32 quantity = 1)
        {
            for (var i = 0; i < quantity; i++)
            {
                AddParagraph(" ", Font12Normal);
            }
        }

        protected void AddNewPage()
        {
            Documento.NewPage();
        }

        /// <summary>
        /// Without a font argument, iText's default font is used instead of Calibri.
        /// </summary>
        protected void AddParagraph(String content)
        {
            Documento.Add(new Paragraph(content));
        }

        protected void AddParagraph(String content, Font font)
        {
            Documento.Add(new Paragraph(content, font));
        }

        protected void AddParagraph(String content, Alignment alignment)
        {
            Documento.Add(new Paragraph(content)
            {
                Alignment = (Int32) alignment
            });
        }

        protected void AddParagraph(String content, Font font, Alignment alignment)
        {
            Documento.Add(new Paragraph(content, font)
            {
                Alignment = (Int32) alignment
            });
        }

        protected void AddCenteredParagraph(String content)
        {
            AddParagraph(content, Alignment.Center);
        }

        protected void AddTitle(String content)
        {
            AddParagraph(content, FontTitulo, Alignment.Center);
        }

        /// <summary>
        /// The values match iText's Element alignment constants, which is why the Int32 casts above
        /// place text correctly; renumbering them would misalign paragraphs.
        /// </summary>
        protected enum Alignment
        {
            Undefined = -1,
            Left = 0,
            Center = 1,
            Right = 2,
            Justified = 3
        }
    }
}
