/*
 * Produces an Excel workbook, as bytes, of proposals whose SUREG analysis marks the financed asset
 * as insurable, optionally limited to one service unit and a creation-date range. Gerar copies its
 * arguments into fields, and Filtrar reads them, runs the query once with ToList and keeps the
 * result in _propostas. Gerar then writes one row per proposal under a twelve-column header, so
 * the fields must be set and Filtrar called before the rows are written.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using IronBug.Helpers;
using OfficeOpenXml;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDePropostasPassiveisDeSeguro : IRelatorioDePropostasPassiveisDeSeguro
    {
        private readonly IParceiroRuralContext _context;

        /// <summary>
        /// Filled by Filtrar with the materialized result, so the database is queried once before
        /// any cell is written.
        /// </summary>
        private List<Proposta> _propostas;
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        private int? _idUnidadeDeAtendimento;
        public RelatorioDePropostasPassiveisDeSeguro(IParceiroRuralContext context) => _context = context;
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // Each call overwrites the previous call's values, so an instance keeps only the
            // parameters of its latest report.
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;
            Filtrar();

            using (var package = new ExcelPackage())
            {
                var planilha = package.Workbook.Worksheets.Add("Propostas passíveis de seguro");

                var linha = 1;
                var coluna = 1;

                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Regional");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Agência");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Nº Proposta");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Status");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Associado");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Conta corrente");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Bem");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Segurado");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Seguradora");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Segurado no Belterel");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Subvenção");
                ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], "Cultura");

                foreach (var proposta in _propostas)
                {
                    linha++;
                    coluna = 1;

                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.UnidadeDeAtendimento.Regiao.Nome);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.UnidadeDeAtendimento.Nome);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.Id);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.Status.DisplayName());
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.Associado.Nome);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.Associado.ContaCorrente);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.AnaliseSureg.BemFinanciado);
                    // The insured column is a yes/no value: true whenever a contract date for the
                    // insurance is recorded.
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.AnaliseSureg.DataDeContratacaoDoSeguro.HasValue);
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.AnaliseSureg.QualSeguradora);
                    // A null answer is written as false rather than left empty. Subvencao below
                    // likewise falls back to its type's default.
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.AnaliseSureg.FoiSeguradoNoBelterel.GetValueOrDefault());
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], proposta.AnaliseSureg.Subvencao.GetValueOrDefault());
                    // Culture comes from the proposal, or else from its subculture's parent
                    // culture, with an empty string when there is neither.
                    ExcelRangeHelper.Value(planilha.Cells[linha, coluna++], (proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");
                }

                // Bolds and centers the first-row headers, then autofits each column after all
                // data rows exist.
                for (int col = 1; col <= coluna; col++)
                {
                    var style = planilha.Cells[1, col].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = OfficeOpenXml.Style.ExcelHorizontalAlignment.Center;
                    planilha.Column(col).AutoFit();
                }

                return package.GetAsByteArray();
            }
        }

        private void Filtrar()
        {
            // Keeps only proposals that have a SUREG analysis whose asset is marked Sim. Every row
            // below reads AnaliseSureg, and this filter guarantees it is present.
            var propostas = _context.Propostas
                .Where(q =>
                    q.AnaliseSureg != null &&
                    q.AnaliseSureg.BemPassivelDeSeguro == AnalisesSureg.Enums.PassivelDeSeguro.Sim);

            if (_idUnidadeDeAtendimento.HasValue)
                propostas = propostas.Where(q => q.IdUnidadeAtendimento == _idUnidadeDeAtendimento);
            // The date bounds compare day parts only, so both ends are inclusive: a proposal
            // created late in the evening of the final day is still listed.
            if (_dataInicial.HasValue)
                propostas = propostas.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));
            if (_dataFinal.HasValue)
                propostas = propostas.Where(q => DbFunctions.TruncateTime(_dataFinal) >= DbFunctions.TruncateTime(q.DataCriacao));

            _propostas = propostas.ToList();
        }
    }
}
