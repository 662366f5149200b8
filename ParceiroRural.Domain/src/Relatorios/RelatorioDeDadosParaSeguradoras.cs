/*
 * Builds an Excel sheet of proposals for insurers. The query keeps only proposals whose associate
 * has a CPF document and whose SUREG analysis has an expected productivity. It can be narrowed
 * further by creation date and service unit. A header row is written first, then one row per
 * proposal, and the package is returned as bytes. Municipios turns a proposal's registrations into
 * the text of the municipality column.
 */
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeDadosParaSeguradoras : IRelatorioDeDadosParaSeguradoras
    {
        private readonly IParceiroRuralContext _context;

        public RelatorioDeDadosParaSeguradoras(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento)
        {
            // The Include calls load the analysis, the registration analyses and the associate
            // together with each proposal, because every row reads all three. The filters are
            // added to the query before anything is enumerated.
            var propostas = _context.Propostas
                
                .Include(q => q.AnaliseSureg)
                .Include(q => q.AnalisesTecnicaMatriculas)
                .Include(q => q.Associado)

                .Where(q=> q.Associado.TipoDocumento == Gerais.Enums.TipoDeDocumento.Cpf)
                .Where(q => q.AnaliseSureg != null && q.AnaliseSureg.ProdutividadeEsperada != null);

            // Both date bounds are inclusive and compare the full DataCriacao, time included, so a
            // dataFinal at 00:00 leaves out proposals created later that same day.
            if (dataInicial.HasValue)
                propostas = propostas.Where(q => dataInicial <= q.DataCriacao);
            if (dataFinal.HasValue)
                propostas = propostas.Where(q => dataFinal >= q.DataCriacao);
            if (idUnidadeDeAtendimento.HasValue)
                propostas = propostas.Where(q => q.IdUnidadeAtendimento == idUnidadeDeAtendimento);

            using (var excel = new ExcelPackage())
            {
                var work = excel.Workbook.Worksheets.Add("Propostas");

                // i is the current row and j the next column. Each Value call writes to column j
                // and then advances it, so after the seven headers j is 8.
                int i = 1;
                int j = 1;

                work.Cells[i, j++].Value("Nº Proposta");
                work.Cells[i, j++].Value("Associado");
                work.Cells[i, j++].Value("CPF");
                work.Cells[i, j++].Value("Área beneficiada em hectares");
                work.Cells[i, j++].Value("Município da área beneficiada");
                work.Cells[i, j++].Value("Produtividade esperada");
                work.Cells[i, j++].Value("Cultura");

                // Enumerating the query here runs it against the database.
                foreach (var item in propostas)
                {
                    i += 1;
                    j = 1;

                    work.Cells[i, j++].Value(item.Id, horizontalAlignment: ExcelHorizontalAlignment.Left);
                    work.Cells[i, j++].Value(item.Associado.Nome);
                    work.Cells[i, j++].Value(item.Associado.Documento);
                    // The area is the sum of AreaFinanciada over all registrations, for example
                    // 12.5 and 7.5 give 20. A proposal with no registrations shows 0.
                    work.Cells[i, j++].Value(item.AnalisesTecnicaMatriculas.Select(q => q.AreaFinanciada).DefaultIfEmpty(0).Sum(), type: ExcelRangeHelper.DecimalFormat.Decimal);
                    work.Cells[i, j++].Value(Municipios(item));
                    work.Cells[i, j++].Value(item.AnaliseSureg.ProdutividadeEsperada, type: ExcelRangeHelper.DecimalFormat.Decimal);
                    // The culture falls back to the parent culture of the subculture, and is an
                    // empty string when neither is set.
                    work.Cells[i, j++].Value((item.TipoDeCultura ?? item.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");

                }

                // j is 8 here whether or not any rows were written, one past the last column.
                ExcelRangeHelper.ComposeHeader(work.AutoFit(j), j);

                return excel.GetAsByteArray();
            }
        }

        /// <summary>
        /// Each registration's own city is used, or its registry office's city when that is null.
        /// Repeats are dropped, and each city is formatted as Nome/Uf and joined with ";".
        /// </summary>
        private static string Municipios(Propostas.Proposta item)
        {
            return string.Join(";", item.AnalisesTecnicaMatriculas.Select(q => q.Matricula.Cidade ?? q.Matricula.Oficio.Cidade).Distinct().Select(q => q.Nome + "/" + q.Uf));
        }
    }
}
