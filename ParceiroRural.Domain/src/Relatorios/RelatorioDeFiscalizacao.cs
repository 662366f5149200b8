/*
 * Builds the inspection spreadsheet of proposals that have both a SUREG analysis and a typing-cell
 * analysis. They can be filtered by creation day and service unit. Each proposal becomes a
 * fourteen-column row covering region, agency, associate, value, culture, location, credit line
 * and title number. After the rows are written, the header row is bolded and centered, the columns
 * are auto-fitted, and the package is returned as bytes.
 */
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeFiscalizacao : IRelatorioDeFiscalizacao
    {
        private readonly IParceiroRuralContext _context;

        public RelatorioDeFiscalizacao(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // AsNoTracking and no Include, so the unit, region, associate, loan type,
            // registrations and technician read in the loop are not eagerly loaded by this query.
            // Only the two analyses are guaranteed non-null by the filter.
            var propostas = _context.Propostas
                .AsNoTracking()

                .Where(q => q.AnaliseSureg != null && q.AnaliseCelulaDigitacao != null);

            // TruncateTime compares calendar days, so both bounds cover whole days. A dataFinal of
            // 10 March 09:00 still includes a proposal created at 18:00 that day.
            if (dataInicial.HasValue)
                propostas = propostas.Where(q => DbFunctions.TruncateTime(dataInicial) <= DbFunctions.TruncateTime(q.DataCriacao));
            if (dataFinal.HasValue)
                propostas = propostas.Where(q => DbFunctions.TruncateTime(dataFinal) >= DbFunctions.TruncateTime(q.DataCriacao));
            if(idUnidadeDeAtendimento.HasValue)
                propostas = propostas.Where(q => q.IdUnidadeAtendimento == idUnidadeDeAtendimento);

            using (var excel = new ExcelPackage())
            {
                var work = excel.Workbook.Worksheets.Add("Propostas");

                int i = 1;
                int j = 1;

                work.Cells[i, j++].Value("Código");
                work.Cells[i, j++].Value("Região");
                work.Cells[i, j++].Value("Agência");
                work.Cells[i, j++].Value("Associado");
                work.Cells[i, j++].Value("Conta corrente do associado");
                work.Cells[i, j++].Value("Valor");
                work.Cells[i, j++].Value("Objeto do financimento");
                work.Cells[i, j++].Value("Cultura");
                work.Cells[i, j++].Value("Município");
                work.Cells[i, j++].Value("Estado");
                work.Cells[i, j++].Value("Linha de crédito");
                work.Cells[i, j++].Value("Categoria");
                work.Cells[i, j++].Value("Número do título");
                work.Cells[i, j++].Value("Técnico");

                foreach (var item in propostas)
                {
                    i += 1;
                    j = 1;

                    // Only the registry office's city is used here. The list is materialized once
                    // because it feeds both the municipality and the state columns.
                    var cidades = item.AnalisesTecnicaMatriculas.Select(q => q.Matricula.Oficio.Cidade).ToList();

                    work.Cells[i, j++].Value(item.Id);
                    work.Cells[i, j++].Value(item.UnidadeDeAtendimento.Regiao.Nome);
                    work.Cells[i, j++].Value(item.UnidadeDeAtendimento.Nome);
                    work.Cells[i, j++].Value(item.Associado.Nome);
                    work.Cells[i, j++].Value(item.Associado.ContaCorrente);
                    work.Cells[i, j++].Value(item.Valor, type: ExcelRangeHelper.DecimalFormat.Decimal);
                    work.Cells[i, j++].Value(item.AnaliseSureg.ObjetoFinanciado);
                    work.Cells[i, j++].Value((item.TipoDeCultura ?? item.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");
                    // Names and states are deduplicated separately. Two cities in the same state
                    // give "A, B" in this column and a single state in the next.
                    work.Cells[i, j++].Value(string.Join(", ", cidades.Select(q => q.Nome).Distinct()));
                    work.Cells[i, j++].Value(string.Join(", ", cidades.Select(q => q.Uf).Distinct()));
                    work.Cells[i, j++].Value(item.TipoDeEmprestimo.Descricao);
                    // The category is the display name of the loan type's resource-type value.
                    work.Cells[i, j++].Value(item.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao.DisplayName());
                    work.Cells[i, j++].Value(item.AnaliseCelulaDigitacao.NumeroCedulaSiac);
                    // The cell stays empty when no agronomist is assigned to the proposal.
                    work.Cells[i, j++].Value(item.TecnicoAgronomo?.Usuario.Nome);

                }

                // After fourteen columns j is 15, so this loop covers columns 1 through 15. Only
                // row 1 receives the header style, while auto-fit applies to each whole column.
                for (var col = 1; col <= j; ++col)
                {
                    var range = work.Cells[1, col];
                    range.Style.Font.Bold = true;
                    range.Style.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    work.Column(col).AutoFit();
                }
                

                return excel.GetAsByteArray();
            }
        }
    }
}
