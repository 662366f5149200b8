/*
 * Builds an Excel workbook listing the proposals whose SUREG analysis is marked Sim for simplified
 * renewal, optionally narrowed by service unit and by creation date. Gerar copies its arguments
 * into instance fields, then Filtrar reads those fields to run the query into _propostas, and the
 * sheet is written from that list. The fields are per-call state shared by the two methods, so
 * they must be set before Filtrar runs. The workbook is returned as a byte array.
 */
#region

using ParceiroRural.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.Entity;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using IronBug.Helpers;

#endregion

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDePropostasPassiveisDeRenovacaoSimplificada : IRelatorioDePropostasPassiveisDeRenovacaoSimplificada
    {
        #region Fields

        private readonly IParceiroRuralContext _context;

        #endregion

        #region Constructors

        public RelatorioDePropostasPassiveisDeRenovacaoSimplificada
        (
            IParceiroRuralContext context
        )
        {
            _context = context;
        }

        #endregion

        #region Private members

        /// <summary>
        /// Null until Filtrar runs; each Gerar call replaces it with a fresh result.
        /// </summary>
        private List<Proposta> _propostas;
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        private int? _idUnidadeDeAtendimento;
        private void Filtrar()
        {
            // Requiring a non-null AnaliseSureg drops proposals without an analysis, and it lets
            // the last column read AnaliseSureg without a null check.
            var query = _context.Propostas
                .Where(q => q.AnaliseSureg != null && q.AnaliseSureg.PassivelDeRenovacaoSimplificada == PassivelDeRenovacaoSimplificada.Sim);

            if (_idUnidadeDeAtendimento.HasValue)
                query = query.Where(q => q.IdUnidadeAtendimento == _idUnidadeDeAtendimento);

            // TruncateTime on both sides compares calendar days only. A start value at 18:00 still
            // admits a proposal created at 09:00 that same day.
            if (_dataInicial.HasValue)
                query = query.Where(q => (DbFunctions.TruncateTime(_dataInicial.Value) <= DbFunctions.TruncateTime(q.DataCriacao)));

            // The end bound is inclusive of its whole day, for the same reason.
            if (_dataFinal.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(_dataFinal.Value) >= DbFunctions.TruncateTime(q.DataCriacao));

            // ToList runs the query once, so the row loop works on loaded objects rather than
            // re-querying.
            _propostas = query.ToList();
        }

        #endregion

        #region Public members

        /// <summary>
        /// A null argument skips that filter; with all three null, every eligible proposal is
        /// listed.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _dataFinal = dataFinal; 
            _dataInicial = dataInicial;
            Filtrar();


            using (ExcelPackage excelPackage = new ExcelPackage())
            {
                ExcelWorksheet sheet = excelPackage.Workbook.Worksheets.Add("Propostas passíveis de seguro");

                int row = 1;
                int col = 1;

                //Nomeando as colunas.
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Regional");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Agência");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Nº Proposta");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Status");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Associado");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Conta corrente");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Linha de crédito");
                ExcelRangeHelper.Value(sheet.Cells[row, col++], "Passível de simplificação");

                // Data rows start at row 2. Each proposal needs UnidadeDeAtendimento with its
                // Regiao, Associado and TipoDeEmprestimo reachable, because these are dereferenced
                // without null checks.
                foreach (Proposta proposta in _propostas)
                {
                    row += 1;
                    col = 1;

                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.UnidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.UnidadeDeAtendimento.Nome);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Id);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Status.DisplayName());
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Associado.Nome);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.Associado.ContaCorrente);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.TipoDeEmprestimo.Descricao);
                    ExcelRangeHelper.Value(sheet.Cells[row, col++], proposta.AnaliseSureg.PassivelDeRenovacaoSimplificada.DisplayName());
                }

                // The post-increments leave col at 9 after the header and after every row, so this
                // loop covers columns 1 through 9. It bolds and centres the header row and
                // autofits each column.
                for (int i = 1; i <= col; i++)
                {
                    var style = sheet.Cells[1, i].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    sheet.Column(i).AutoFit();
                }

                // Serialises the package before the using block disposes it.
                return excelPackage.GetAsByteArray();
            }
        }

        #endregion
    }
}
