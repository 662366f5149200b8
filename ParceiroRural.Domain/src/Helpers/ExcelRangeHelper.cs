using System;
using System.Drawing;
using OfficeOpenXml;
using OfficeOpenXml.Style;

namespace ParceiroRural.Domain.Helpers
{
    /// <summary>
    /// Writes report cells (EPPlus): the value with its number or date format, bold, alignment and
    /// wrapping. The reports name the same options in several ways, so the overloads accept each
    /// of those names; they all end in Escrever.
    /// </summary>
    public static class ExcelRangeHelper
    {
        public enum DateTimeFormat
        {
            Date,
            DateTime
        }

        public enum DecimalFormat
        {
            Decimal
        }

        /// <summary>
        /// Value with optional formatting; "title" writes a bold header text.
        /// </summary>
        public static ExcelRange Value(this ExcelRange cell, object value = null, bool italic = false, bool bold = false, bool underline = false,
            ExcelHorizontalAlignment? alignment = null, ExcelVerticalAlignment? alignmentVertical = null, bool wrapText = false,
            ExcelHorizontalAlignment? alignmentHorizontal = null, ExcelHorizontalAlignment? horizontalAlignment = null, ExcelHorizontalAlignment? style = null,
            ExcelHorizontalAlignment? hAlign = null, ExcelHorizontalAlignment? alinhamentoHorizontal = null, ExcelVerticalAlignment? vAlign = null,
            ExcelVerticalAlignment? alinhamentoVertical = null, DateTimeFormat? dateTimeFormat = null, DateTimeFormat? dateFormat = null,
            DateTimeFormat? dataOuDataHora = null, DecimalFormat? decimalFormat = null, DecimalFormat? numerico = null, DecimalFormat? type = null,
            Enum format = null, string title = null)
        {
            if (title != null)
                return Escrever(cell, title, true, italic, underline, null, alignment ?? alignmentHorizontal ?? horizontalAlignment ?? style ?? hAlign ?? alinhamentoHorizontal,
                    alignmentVertical ?? vAlign ?? alinhamentoVertical, wrapText);

            return Escrever(cell, value, bold, italic, underline, format ?? (Enum)dateTimeFormat ?? (Enum)dateFormat ?? (Enum)dataOuDataHora ?? (Enum)decimalFormat ?? (Enum)numerico ?? type,
                alignment ?? alignmentHorizontal ?? horizontalAlignment ?? style ?? hAlign ?? alinhamentoHorizontal, alignmentVertical ?? vAlign ?? alinhamentoVertical, wrapText);
        }

        public static ExcelRange Value(this ExcelRange cell, object value, bool italic, bool bold, bool underline, DateTimeFormat format,
            ExcelHorizontalAlignment? alignment = null, ExcelVerticalAlignment? alignmentVertical = null)
            => Escrever(cell, value, bold, italic, underline, format, alignment, alignmentVertical, false);

        public static ExcelRange Value(this ExcelRange cell, object value, bool italic, bool bold, bool underline, DecimalFormat format,
            ExcelHorizontalAlignment? alignment = null, ExcelVerticalAlignment? alignmentVertical = null)
            => Escrever(cell, value, bold, italic, underline, format, alignment, alignmentVertical, false);

        public static ExcelRange Value(this ExcelRange cell, object value, DateTimeFormat format, ExcelHorizontalAlignment? alignment = null)
            => Escrever(cell, value, false, false, false, format, alignment, null, false);

        public static ExcelRange Value(this ExcelRange cell, object value, DecimalFormat format, ExcelHorizontalAlignment? alignment = null)
            => Escrever(cell, value, false, false, false, format, alignment, null, false);

        public static ExcelRange Value(this ExcelRange cell, object value, ExcelHorizontalAlignment alignment, ExcelVerticalAlignment? alignmentVertical = null)
            => Escrever(cell, value, false, false, false, null, alignment, alignmentVertical, false);

        /// <summary>
        /// Plain (non-extension) form, for callers that import the class with "using static".
        /// </summary>
        public static ExcelRangeBase Value(ExcelRangeBase cell, object value, DateTimeFormat? format = null)
            => Escrever(cell, value, false, false, false, format, null, null, false);

        public static ExcelRange Value(this ExcelRange cell, object value, bool dataPreenchida, bool valorPreenchido, bool centralizado = false, Enum format = null,
            ExcelHorizontalAlignment? horizontalAlignment = null, ExcelVerticalAlignment? verticalAlignment = null)
            => Escrever(cell, value, false, false, false, format, horizontalAlignment ?? (centralizado ? ExcelHorizontalAlignment.Center : (ExcelHorizontalAlignment?)null), verticalAlignment, false);

        public static ExcelRange Formula(ExcelRange cell, string formula)
        {
            cell.Formula = formula.StartsWith("=") ? formula.Substring(1) : formula;
            return cell;
        }

        /// <summary>
        /// Sum of the block from (fromRow, fromCol) to (toRow, toCol).
        /// </summary>
        public static ExcelRange Sum(ExcelRange cell, int fromRow, int fromCol, int toRow, int toCol)
            => Formula(cell, $"SUM({ExcelCellBase.GetAddress(fromRow, fromCol, toRow, toCol)})");

        /// <summary>
        /// First cell minus the second.
        /// </summary>
        public static ExcelRange Subtraction(ExcelRange cell, int row1, int col1, int row2, int col2)
            => Formula(cell, $"{ExcelCellBase.GetAddress(row1, col1)}-{ExcelCellBase.GetAddress(row2, col2)}");

        /// <summary>
        /// Fits the width of the columns before "columns" (one past the last written).
        /// </summary>
        public static ExcelWorksheet AutoFit(this ExcelWorksheet sheet, int columns)
        {
            for (var column = 1; column < columns; column++)
                sheet.Column(column).AutoFit();
            return sheet;
        }

        /// <summary>
        /// Styles row 1 of the columns before "columns" as the header: bold on a grey fill, with a
        /// filter.
        /// </summary>
        public static ExcelWorksheet ComposeHeader(ExcelWorksheet sheet, int columns)
        {
            if (columns <= 1)
                return sheet;

            var header = sheet.Cells[1, 1, 1, columns - 1];
            header.Style.Font.Bold = true;
            header.Style.Fill.PatternType = ExcelFillStyle.Solid;
            header.Style.Fill.BackgroundColor.SetColor(Color.LightGray);
            header.AutoFilter = true;
            return sheet;
        }

        private static T Escrever<T>(T cell, object value, bool bold, bool italic, bool underline, Enum format,
            ExcelHorizontalAlignment? horizontal, ExcelVerticalAlignment? vertical, bool wrapText) where T : ExcelRangeBase
        {
            cell.Value = value is bool b ? (b ? "Sim" : "Não") : value;

            if (format is DateTimeFormat dateTimeFormat)
                cell.Style.Numberformat.Format = dateTimeFormat == DateTimeFormat.DateTime ? "dd/MM/yyyy HH:mm" : "dd/MM/yyyy";
            else if (format is DecimalFormat)
                cell.Style.Numberformat.Format = "#,##0.00";
            else if (value is DateTime dateTime)
                cell.Style.Numberformat.Format = dateTime.TimeOfDay == TimeSpan.Zero ? "dd/MM/yyyy" : "dd/MM/yyyy HH:mm";

            if (bold) cell.Style.Font.Bold = true;
            if (italic) cell.Style.Font.Italic = true;
            if (underline) cell.Style.Font.UnderLine = true;
            if (horizontal.HasValue) cell.Style.HorizontalAlignment = horizontal.Value;
            if (vertical.HasValue) cell.Style.VerticalAlignment = vertical.Value;
            if (wrapText) cell.Style.WrapText = true;
            return cell;
        }
    }
}
