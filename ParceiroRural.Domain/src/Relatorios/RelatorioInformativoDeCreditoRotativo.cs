/*
 * Builds an Excel workbook listing rotating-credit informatives and returns it as bytes, with each
 * filter applied only when its argument is supplied. Gerar stores the arguments in instance
 * fields, so each call overwrites the previous call's values. Filtrar then builds a deferred query
 * from those fields. The query runs only when Gerar's loop enumerates it, writing a header row and
 * then one row per record. AjustarColuna finally styles the header row and sizes the columns.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.InformativosDeCreditoRotativo;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioInformativoDeCreditoRotativo : IRelatorioInformativoDeCreditoRotativo
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Filter criteria copied from Gerar's arguments; a null value means that criterion adds no
        /// condition.
        /// </summary>
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        private bool? _resposta;
        private int? _idUnidadeAtendimento;

        /// <summary>
        /// Deferred query set by Filtrar; it hits the database only when enumerated inside Gerar.
        /// </summary>
        private IQueryable<InformativoDeCreditoRotativo> _informativos;

        public RelatorioInformativoDeCreditoRotativo(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// The caller receives the finished xlsx file contents; nothing is written to disk here.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, bool? resposta, int? idUnidadeAtendimento)
        {
            _dataInicial = dataInicial;
            _dataFinal = dataFinal;
            _resposta = resposta;
            _idUnidadeAtendimento = idUnidadeAtendimento;

            // Must run before the loop below, which enumerates the query that Filtrar stores.
            Filtrar();

            using (var pacote = new ExcelPackage())
            {
                var sheet = pacote.Workbook.Worksheets.Add($"Informativo de crédito rotativo");

                int row = 1;
                int column = 1;

                sheet.Cells[row, column++].Value(title: "Proposta");
                sheet.Cells[row, column++].Value(title: "Agência");
                sheet.Cells[row, column++].Value(title: "Conta corrente do associado");
                sheet.Cells[row, column++].Value(title: "Nome do associado");
                sheet.Cells[row, column++].Value(title: "Nome do colaborador");
                sheet.Cells[row, column++].Value(title: "Data");
                sheet.Cells[row, column++].Value(title: "Resposta");

                // Data rows start at row 2, because row 1 holds the headers written above.
                foreach (var informativo in _informativos)
                {
                    row++;
                    column = 1;

                    var proposta = informativo.Proposta;

                    var associado = proposta.Associado;
                    var usuario = proposta.Colaborador.Usuario;

                    sheet.Cells[row, column++].Value(value: informativo.IdProposta);
                    sheet.Cells[row, column++].Value(proposta.UnidadeDeAtendimento.Nome);
                    sheet.Cells[row, column++].Value(associado.ContaCorrente);
                    sheet.Cells[row, column++].Value(associado.Nome);
                    sheet.Cells[row, column++].Value(usuario.Nome);
                    sheet.Cells[row, column++].Value(informativo.Data, format: ExcelRangeHelper.DateTimeFormat.Date);
                    sheet.Cells[row, column++].Value(value: informativo.Resposta);
                }

                // At this point column is one past the last cell written, and it is passed on as
                // the upper bound.
                AjustarColuna(sheet, column);
                return pacote.GetAsByteArray();
            }
        }

        private void Filtrar()
        {
            IQueryable<InformativoDeCreditoRotativo> query = _context.InformativosDeCreditoRotativo;

            if (_dataInicial.HasValue)
            {
                // Both sides are truncated to dates, so the start day is inclusive. For example, a
                // start of the 10th at 18:00 still includes a record from the 10th at 09:00.
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Data));
            }

            if (_dataFinal.HasValue)
            {
                // Truncation makes the whole end day inclusive, whatever time of day the end value
                // carries.
                query = query.Where(q => DbFunctions.TruncateTime(q.Data) <= DbFunctions.TruncateTime(_dataFinal.Value));
            }

            if (_resposta.HasValue)
            {
                // Applies only when the caller asked for a specific answer; a null argument
                // returns both answers.
                query = query.Where(q => q.Resposta == _resposta);
            }

            if (_idUnidadeAtendimento.HasValue)
            {
                // The unit is read through the informative's proposal, not from the informative
                // itself.
                query = query.Where(q => q.Proposta.IdUnidadeAtendimento == _idUnidadeAtendimento);
            }

            _informativos = query;
        }

        /// <summary>
        /// Styles row 1 only, making cells bold and centred, and auto-fits every column from 1
        /// through coluna inclusive.
        /// </summary>
        private void AjustarColuna(ExcelWorksheet sheet, int coluna)
        {
            for (int i = 1; i <= coluna; i++)
            {
                ExcelStyle style = sheet.Cells[1, i].Style;

                style.Font.Bold = true;
                style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                sheet.Column(i).AutoFit();
            }
        }
    }
}
