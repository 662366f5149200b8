/*
 * Exports every technician record not flagged Excluido to a single Excel sheet, with one row per
 * record. Gerar builds the query, writes a header row, fills a row for each record, then styles
 * the header, autofits the columns and returns the workbook bytes.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeTecnicos : IRelatorioDeTecnicos
    {
        #region Fields

        private readonly IParceiroRuralContext _context;

        #endregion

        #region Constructors

        public RelatorioDeTecnicos
        (
            IParceiroRuralContext context
        )
        {
            _context = context;
        }

        #endregion

        #region Public members

        public byte[] Gerar()
        {
            // The query is deferred and only runs when the foreach enumerates it, inside the open
            // package.
            var query = _context.TecnicosAgronomos.Where(q => q.Excluido == false);
            using (ExcelPackage excelPackage = new ExcelPackage())
            {
                ExcelWorksheet sheet = excelPackage.Workbook.Worksheets.Add("Técnicos");

                int row = 1;
                int col = 1;

                //Nomeando as colunas.
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Nome");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "E-mail");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Conta corrente");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Nome do gerente");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Empresa de perícia");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Gerente");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Ativo");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Agência");

                foreach (var item in query)
                {
                    row += 1;
                    col = 1;
                    // Usuario is dereferenced directly, so each record needs a linked user.
                    var usuario = item.Usuario;

                    ExcelRangeHelper.Value(sheet.Cells[row, col++], usuario.Nome);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], usuario.Email);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], item.ContaCorrenteParaAstec);
                    // The null-conditional makes the whole chain null when there is no manager or
                    // firm, leaving those cells without text instead of throwing.
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], item.TecnicoAgronomoGerente?.Usuario.Nome);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], item.EmpresaDePericia?.Nome);
                    // Both boolean flags are written as Sim/Não text rather than as true/false
                    // values.
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], (item.Gerente) ? ("Sim") : ("Não"));
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], (usuario.Ativo) ? ("Sim") : ("Não"));
                    // Unit names are joined with ", ". A user with no units gets an empty string.
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], string.Join(", ", usuario.UsuariosUnidadeDeAtendimento.Select(q => q.UnidadeDeAtendimento.Nome)));
                }

                // col ends at 9 after the eight headers and after every row, so columns 1 through
                // 9 get bold, centred header cells and autofit.
                for (int i = 1; i <= col; i++)
                {
                    var style = sheet.Cells[1, i].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    sheet.Column(i).AutoFit();
                }

                return excelPackage.GetAsByteArray();
            }
        }
        #endregion
    }
}
