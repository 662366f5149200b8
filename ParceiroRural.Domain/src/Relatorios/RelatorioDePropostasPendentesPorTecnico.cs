/*
 * Builds an Excel workbook of proposals that are in technical analysis and returns it as bytes.
 * Proposals are filtered by creation date, by the requesting user's role and, optionally, by one
 * service unit. Gerar builds a deferred query over the context's proposals and writes one header
 * row. It then writes one row per proposal on a single "Propostas" sheet, autofits the columns and
 * serializes the package. The injected context is the only state kept between calls, and each call
 * builds and disposes its own package.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDePropostasPendentesPorTecnico : IRelatorioDePropostasPendentesPorTecnico
    {
        private readonly IParceiroRuralContext _context;

        public RelatorioDePropostasPendentesPorTecnico(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns the bytes of the finished workbook. idColaborador identifies the requesting user
        /// and also drives the role filter. Null dates or a null unit leave that filter off.
        /// </summary>
        public byte[] Gerar(
            int idColaborador,
            DateTime? dataInicial,
            DateTime? dataFinal,
            int? idUnidadeDeAtendimento)
        {
            // First throws when no user has this Id, so an unknown idColaborador ends the call
            // with an exception instead of an empty report.
            Usuario usuario = _context.Usuarios.First(q => q.Id == idColaborador);

            // Only statuses in the AnaliseTecnica group are kept; every later filter narrows this
            // set further.
            var propostas = _context.Propostas.Where(q =>
                StatusDaPropostaAgrupado.AnaliseTecnica.Contains(q.Status)
            );

            // Both date bounds are inclusive, so a proposal created exactly at dataInicial or
            // exactly at dataFinal is kept.
            if (dataInicial.HasValue)
            {
                propostas = propostas.Where(q =>
                    dataInicial <= q.DataCriacao
                );
            }

            if (dataFinal.HasValue)
            {
                propostas = propostas.Where(q =>
                    dataFinal >= q.DataCriacao
                );
            }

            // The creator check runs first, so a user who is both creator and manager sees only
            // their own proposals. A user who is neither gets no role restriction.
            if (UsuarioHelper.EhCriador(usuario))
            {
                propostas = propostas.Where(q =>
                    q.IdColaborador == idColaborador
                );
            }
            else if (UsuarioHelper.EhGerente(usuario))
            {
                // These are the units linked to the manager; the proposal query only needs a
                // proposal's unit to be among them.
                var idsUnidadeDeAtendimento = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento);

                propostas = propostas.Where(q =>
                    idsUnidadeDeAtendimento.Contains(q.IdUnidadeAtendimento)
                );
            }

            // This is combined with the role filter, not a replacement for it. A manager who asks
            // for a unit outside their own set gets a sheet with only the header.
            if (idUnidadeDeAtendimento.HasValue)
            {
                propostas = propostas.Where(q =>
                    q.IdUnidadeAtendimento == idUnidadeDeAtendimento
                );
            }

            // The using block disposes the package once GetAsByteArray has produced the bytes.
            using (var excelPackage = new ExcelPackage())
            {
                var excelWorksheet = excelPackage
                    .Workbook
                    .Worksheets
                    .Add("Propostas");

                // Row 1 holds the headers, so data rows start at row 2.
                var linha = 1;
                var coluna = 1;

                // The bold, centered header spans coluna to coluna + 12, which is 13 columns; keep
                // it in step with the number of header cells written below.
                var styleCelula = excelWorksheet
                    .Cells[linha, coluna, linha, coluna + 12]
                    .Style;

                styleCelula.Font.Bold = true;
                styleCelula.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Regional");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Agência");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Nº Proposta");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Associado");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Conta corrente");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Cultura");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Unidade de medida");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Quantidade solicitada");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Técnico");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("E-mail");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Garantias");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Nº SIAC");

                excelWorksheet
                    .Cells[linha, coluna++]
                    .Value("Vencimento da cédula no SIAC");

                // Enumerating here runs the composed query; each proposal takes the next row.
                foreach (var proposta in propostas)
                {
                    linha++;
                    // Each data row is written from column 1 again, in the same order as the
                    // headers.
                    coluna = 1;

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.UnidadeDeAtendimento.Regiao.Nome);

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.UnidadeDeAtendimento.Nome);

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.Id);

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.Associado.Nome);

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.Associado.ContaCorrente);

                    // The culture comes from the proposal itself, or else from its subculture's
                    // parent culture. When neither exists, the cell gets an empty string; the
                    // unit-of-measure column below uses the same fallback.
                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value((proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value((proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.UnidadeMedida ?? "");

                    // The quantity is written with the helper's decimal format and right
                    // alignment, unlike the plain text columns.
                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.QuantidadeUnidadeMedida, false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right);

                    // With no assigned technician, null is passed for both the name and the e-mail
                    // cell.
                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.TecnicoAgronomo?.Usuario.Nome);

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.TecnicoAgronomo?.Usuario.Email);

                    // Guarantee descriptions are joined with ", "; a proposal with no guarantees
                    // gets an empty string.
                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(string.Join(", ", proposta.Garantias.Select(g => g.TipoDeGarantia.Descricao)));

                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.AnaliseCelulaDigitacao?.NumeroCedulaSiac);

                    // The due date is written with the helper's date format; null is passed when
                    // there is no AnaliseCelulaDigitacao.
                    excelWorksheet
                        .Cells[linha, coluna++]
                        .Value(proposta.AnaliseCelulaDigitacao?.VencimentoCedulaSiac, false, false, false, ExcelRangeHelper.DateTimeFormat.Date);
                }

                // After the last write, coluna is one past the last column (14 for 13 columns), so
                // the loop also autofits one empty column. With no data rows, coluna keeps that
                // value from the header row.
                for (var i = 1; i <= coluna; i++)
                {
                    excelWorksheet
                        .Column(i)
                        .AutoFit();
                }

                // The package is serialized to .xlsx bytes before the using block disposes it.
                return excelPackage.GetAsByteArray();
            }
        }
    }
}
