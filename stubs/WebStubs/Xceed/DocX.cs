// Stand-in for the Xceed.Words.NET / Xceed.Document.NET packages (DocX, not served here): builds a Word (.docx,
// WordprocessingML) document of paragraphs (runs with bold / underline, spacing after, alignment), tables (grid
// borders, widths, merged cells) and a default footer, and writes it to the stream given to Create on Save.
// Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Xceed.Document.NET;

namespace Xceed.Document.NET
{
    public enum Alignment { left, center, right, both }

    public enum UnderlineStyle { none, singleLine }

    public enum TableDesign { None, TableGrid }

    public enum AutoFit { Contents, Window, ColumnWidth, Fixed }

    internal static class Wml
    {
        public static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        public static readonly XNamespace R = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
        public static XAttribute Val(object valor) => new XAttribute(W + "val", valor);
        public static string Twips(double pontos) => ((int)Math.Round(pontos * 20)).ToString(CultureInfo.InvariantCulture);
    }

    public class Paragraph
    {
        private sealed class Run
        {
            public string Texto;
            public bool Negrito;
            public UnderlineStyle Sublinhado;
        }

        private readonly List<Run> _runs = new List<Run>();
        private double? _espacoDepois;

        internal Paragraph(string text = null)
        {
            if (!string.IsNullOrEmpty(text)) Append(text);
        }

        public Alignment Alignment { get; set; } = Alignment.left;

        /// <summary>Adds text as a new run; the formatting calls after it apply to that run.</summary>
        public Paragraph Append(string text)
        {
            _runs.Add(new Run { Texto = text });
            return this;
        }

        public Paragraph Bold(bool isBold = true)
        {
            if (_runs.Count > 0) _runs[_runs.Count - 1].Negrito = isBold;
            return this;
        }

        public Paragraph UnderlineStyle(UnderlineStyle underlineStyle)
        {
            if (_runs.Count > 0) _runs[_runs.Count - 1].Sublinhado = underlineStyle;
            return this;
        }

        public Paragraph SpacingAfter(double spacingAfter)
        {
            _espacoDepois = spacingAfter;
            return this;
        }

        internal XElement Xml()
        {
            var w = Wml.W;
            var pPr = new XElement(w + "pPr");
            if (_espacoDepois.HasValue) pPr.Add(new XElement(w + "spacing", new XAttribute(w + "after", Wml.Twips(_espacoDepois.Value))));
            if (Alignment != Alignment.left) pPr.Add(new XElement(w + "jc", Wml.Val(Alignment.ToString())));
            return new XElement(w + "p", pPr, _runs.Select(r => new XElement(w + "r",
                new XElement(w + "rPr",
                    r.Negrito ? new XElement(w + "b") : null,
                    r.Sublinhado != Document.NET.UnderlineStyle.none ? new XElement(w + "u", Wml.Val(NomeDoSublinhado(r.Sublinhado))) : null),
                new XElement(w + "t", new XAttribute(XNamespace.Xml + "space", "preserve"), r.Texto))));
        }

        private static string NomeDoSublinhado(UnderlineStyle estilo) => estilo == Document.NET.UnderlineStyle.singleLine ? "single" : estilo.ToString();
    }

    public class Cell
    {
        internal Cell() { Paragraphs = new List<Paragraph> { new Paragraph() }; }

        public List<Paragraph> Paragraphs { get; }
        internal int Colunas = 1;
    }

    public class Row
    {
        internal Row(int colunas) { Cells = Enumerable.Range(0, colunas).Select(_ => new Cell()).ToList(); }

        public List<Cell> Cells { get; }

        /// <summary>Joins the cells startIndex..endIndex into the first, which takes their paragraphs that have text.</summary>
        public void MergeCells(int startIndex, int endIndex)
        {
            var primeira = Cells[startIndex];
            for (int i = endIndex; i > startIndex; i--)
            {
                primeira.Colunas += Cells[i].Colunas;
                primeira.Paragraphs.AddRange(Cells[i].Paragraphs.Where(q => q.Xml().Elements(Wml.W + "r").Any()));
                Cells.RemoveAt(i);
            }
        }
    }

    public class Table
    {
        private float[] _larguras;

        internal Table(int rowCount, int columnCount)
        {
            Rows = Enumerable.Range(0, rowCount).Select(_ => new Row(columnCount)).ToList();
            _larguras = Enumerable.Repeat(100f, columnCount).ToArray();
        }

        public List<Row> Rows { get; }
        public TableDesign Design { get; set; } = TableDesign.TableGrid;
        public AutoFit AutoFit { get; set; } = AutoFit.ColumnWidth;

        /// <summary>Column widths in pixels (15 twips each).</summary>
        public void SetWidths(float[] widths, bool setWidthToCells = true) => _larguras = widths.ToArray();

        internal XElement Xml()
        {
            var w = Wml.W;
            string Dxa(double px) => ((int)Math.Round(px * 15)).ToString(CultureInfo.InvariantCulture);
            var bordas = Design == TableDesign.TableGrid
                ? new XElement(w + "tblBorders", new[] { "top", "left", "bottom", "right", "insideH", "insideV" }
                    .Select(b => new XElement(w + b, Wml.Val("single"), new XAttribute(w + "sz", "4"), new XAttribute(w + "space", "0"), new XAttribute(w + "color", "auto"))))
                : null;
            var largura = AutoFit == AutoFit.Window
                ? new XElement(w + "tblW", new XAttribute(w + "w", "5000"), new XAttribute(w + "type", "pct"))
                : new XElement(w + "tblW", new XAttribute(w + "w", Dxa(_larguras.Sum())), new XAttribute(w + "type", "dxa"));
            return new XElement(w + "tbl",
                new XElement(w + "tblPr", largura, bordas, new XElement(w + "tblLayout", new XAttribute(w + "type", AutoFit == AutoFit.Contents ? "autofit" : "fixed"))),
                new XElement(w + "tblGrid", _larguras.Select(l => new XElement(w + "gridCol", new XAttribute(w + "w", Dxa(l))))),
                Rows.Select(linha =>
                {
                    int coluna = 0;
                    return new XElement(w + "tr", linha.Cells.Select(celula =>
                    {
                        // Each cell's width is always the sum of the column widths it spans,
                        // because SetWidths ignores setWidthToCells; the package writes cell
                        // widths only when that flag is true. For example, with widths 100, 200
                        // and 300, a first cell merged over two columns gets 300 px, written as
                        // 4500 twips.
                        var px = _larguras.Skip(coluna).Take(celula.Colunas).Sum();
                        coluna += celula.Colunas;
                        return new XElement(w + "tc",
                            new XElement(w + "tcPr", new XElement(w + "tcW", new XAttribute(w + "w", Dxa(px)), new XAttribute(w + "type", "dxa")),
                                celula.Colunas > 1 ? new XElement(w + "gridSpan", Wml.Val(celula.Colunas)) : null),
                            celula.Paragraphs.Select(p => p.Xml()));
                    }));
                }));
        }
    }

    public class Footer
    {
        internal readonly List<Paragraph> Paragrafos = new List<Paragraph>();

        public Paragraph InsertParagraph(string text)
        {
            var p = new Paragraph(text);
            Paragrafos.Add(p);
            return p;
        }
    }

    public class Footers
    {
        internal Footers() { }

        /// <summary>The default footer (odd pages, and every page when no distinct even footer is set).</summary>
        public Footer Odd { get; } = new Footer();
    }
}

namespace Xceed.Words.NET
{
    public class DocX : IDisposable
    {
        private readonly Stream _destino;
        private readonly List<object> _corpo = new List<object>();

        private DocX(Stream destino) { _destino = destino; }

        public static DocX Create(Stream stream) => new DocX(stream);

        public Footers Footers { get; private set; }

        public Paragraph InsertParagraph() => InsertParagraph(null);

        public Paragraph InsertParagraph(string text)
        {
            var p = new Paragraph(text);
            _corpo.Add(p);
            return p;
        }

        public Table InsertTable(int rowCount, int columnCount)
        {
            var t = new Table(rowCount, columnCount);
            _corpo.Add(t);
            return t;
        }

        public void AddFooters()
        {
            if (Footers == null) Footers = new Footers();
        }

        /// <summary>Writes the document (a .docx package) to the stream given to Create.</summary>
        public void Save()
        {
            XNamespace w = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
            XNamespace r = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";
            XNamespace ct = "http://schemas.openxmlformats.org/package/2006/content-types";
            XNamespace rel = "http://schemas.openxmlformats.org/package/2006/relationships";
            const string tipoRel = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
            var raiz = new[] { new XAttribute(XNamespace.Xmlns + "w", w), new XAttribute(XNamespace.Xmlns + "r", r) };
            XElement Xml(object item) => item is Paragraph p ? p.Xml() : ((Table)item).Xml();
            var rodape = Footers?.Odd.Paragrafos;
            // A table cell, and a body that ends in a table, need a paragraph after it.
            var corpo = _corpo.Select(Xml).ToList();
            if (corpo.Count == 0 || corpo.Last().Name == w + "tbl") corpo.Add(new XElement(w + "p"));
            var documento = new XDocument(new XElement(w + "document", raiz, new XElement(w + "body", corpo,
                new XElement(w + "sectPr",
                    rodape != null ? new XElement(w + "footerReference", new XAttribute(w + "type", "default"), new XAttribute(r + "id", "rId1")) : null,
                    new XElement(w + "pgSz", new XAttribute(w + "w", "11906"), new XAttribute(w + "h", "16838")),
                    new XElement(w + "pgMar", new XAttribute(w + "top", "1440"), new XAttribute(w + "right", "1440"), new XAttribute(w + "bottom", "1440"),
                        new XAttribute(w + "left", "1440"), new XAttribute(w + "header", "708"), new XAttribute(w + "footer", "708"), new XAttribute(w + "gutter", "0"))))));
            using (var zip = new ZipArchive(_destino, ZipArchiveMode.Create, true))
            {
                void Parte(string nome, XDocument xml)
                {
                    using (var s = zip.CreateEntry(nome).Open()) xml.Save(s, SaveOptions.DisableFormatting);
                }
                // Only these parts are written, with no styles or settings part, so Word falls
                // back to its built-in styles. The package instead starts each new document from a
                // template that carries its own styles part.
                Parte("[Content_Types].xml", new XDocument(new XElement(ct + "Types",
                    new XElement(ct + "Default", new XAttribute("Extension", "rels"), new XAttribute("ContentType", "application/vnd.openxmlformats-package.relationships+xml")),
                    new XElement(ct + "Default", new XAttribute("Extension", "xml"), new XAttribute("ContentType", "application/xml")),
                    new XElement(ct + "Override", new XAttribute("PartName", "/word/document.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.document.main+xml")),
                    rodape != null ? new XElement(ct + "Override", new XAttribute("PartName", "/word/footer1.xml"), new XAttribute("ContentType", "application/vnd.openxmlformats-officedocument.wordprocessingml.footer+xml")) : null)));
                Parte("_rels/.rels", new XDocument(new XElement(rel + "Relationships",
                    new XElement(rel + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", tipoRel + "officeDocument"), new XAttribute("Target", "word/document.xml")))));
                Parte("word/document.xml", documento);
                if (rodape != null)
                {
                    Parte("word/_rels/document.xml.rels", new XDocument(new XElement(rel + "Relationships",
                        new XElement(rel + "Relationship", new XAttribute("Id", "rId1"), new XAttribute("Type", tipoRel + "footer"), new XAttribute("Target", "footer1.xml")))));
                    Parte("word/footer1.xml", new XDocument(new XElement(w + "ftr", raiz, rodape.Count == 0 ? new[] { new XElement(w + "p") } : rodape.Select(Xml))));
                }
            }
            _destino.Flush();
        }

        public void Dispose() { }
    }
}
