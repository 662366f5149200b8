/*
 * Builds an Excel workbook listing every collaborator whose user is active, one row each, and
 * returns it as bytes. Fixed columns (branch names, name, e-mail, administrator flag) are followed
 * by one Sim/Não column per TipoDeUsuario value, filled by checking the collaborator's profiles.
 * The header row is written first, then the data rows, and finally the header is bolded and
 * centered and the columns are auto-fitted.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Helpers;
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeColaboradores : IRelatorioDeColaboradores
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Every TipoDeUsuario value, in ascending order of underlying value. The header and each
        /// data row walk this same sequence, so the profile columns line up with their titles.
        /// </summary>
        private readonly IEnumerable<TipoDeUsuario> _tipoDeUsuarios;

        public RelatorioDeColaboradores(IParceiroRuralContext context)
        {
            _context = context;
            _tipoDeUsuarios = Enum.GetValues(typeof(TipoDeUsuario)).Cast<TipoDeUsuario>();
        }

        public byte[] Gerar()
        {
            // The query is deferred and runs only when the row loop enumerates it. Collaborators
            // whose user is inactive are left out.
            var colaboradores = _context.Colaboradores
                .Where(q => q.Usuario.Ativo)
                .Include(q => q.Perfis);

            using (var excelPackage = new ExcelPackage())
            {
                var excelWorksheet = excelPackage.Workbook.Worksheets.Add("Colaboradores");

                var linha = 1;
                var coluna = 1;

                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Agência");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Nome");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "E-mail");
                ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], "Administrador");
                foreach (var tipoDeUsuario in _tipoDeUsuarios)
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], tipoDeUsuario.DisplayName());

                foreach (var colaborador in colaboradores)
                {
                    linha++;
                    coluna = 1;

                    var usuario = colaborador.Usuario;

                    // All branches of one user are comma-joined in a single cell; for example, two
                    // units named A and B give "A, B".
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], string.Join(", ", usuario.UsuariosUnidadeDeAtendimento.Select(q => q.UnidadeDeAtendimento.Nome)));
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], usuario.Nome);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], usuario.Email);
                    ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], usuario.EhAdministrador() ? "Sim" : "Não");
                    // For a user whose only profile has the second enum value as its TipoUsuario,
                    // column 6 reads Sim and every other profile column reads Não, since columns 1
                    // to 4 are the fixed ones.
                    foreach (var tipoDeUsuario in _tipoDeUsuarios)
                        ExcelRangeHelper.Value(excelWorksheet.Cells[linha, coluna++], colaborador.Perfis.Any(q => q.TipoUsuario == tipoDeUsuario) ? "Sim" : "Não", horizontalAlignment: ExcelHorizontalAlignment.Center);
                }

                // Runs after the data rows are written, so AutoFit sizes each column by its row
                // contents as well as its header.
                for (var i = 1; i <= coluna; i++)
                {
                    var cell = excelWorksheet.Cells[1, i];
                    var headerStyle = cell.Style;

                    headerStyle.Font.Bold = true;
                    headerStyle.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    excelWorksheet.Column(i).AutoFit();
                }

                return excelPackage.GetAsByteArray();
            }
        }
    }
}
