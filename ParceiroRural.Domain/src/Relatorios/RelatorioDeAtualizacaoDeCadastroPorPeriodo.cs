/*
 * Builds two Excel reports from the ParceiroRural context and returns each workbook as a byte
 * array. Each report takes optional inclusive date bounds on a no-tracking query. It then writes a
 * bold, centred header row and one row per result with the shared Value helper, and auto-fits the
 * columns. The first report counts cadastro updates per collaborator, grouped in the database and
 * sorted by user name. The second lists categorised attachments, optionally only those linked to a
 * proposal of one service unit.
 */
using System;
using System.Linq;
using System.Data.Entity;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using System.Data.Linq;
using System.Linq.Expressions;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using static ParceiroRural.Domain.Helpers.ExcelRangeHelper;

namespace ParceiroRural.Domain.Relatorios {
    internal class RelatorioDeAtualizacaoDeCadastroPorPeriodo : IRelatorioDeAtualizacaoDeCadastroPorPeriodo {
        private readonly IParceiroRuralContext _context;
        public RelatorioDeAtualizacaoDeCadastroPorPeriodo(IParceiroRuralContext context) => _context = context;

        /// <summary>
        /// Either bound may be null to leave that side open, and both are inclusive. If dataFinal
        /// is a date at midnight, updates later that same day fall outside.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal) {
            IQueryable<global::ParceiroRural.Domain.AnalisesCelulaDigitacao.AnaliseCelulaDigitacao> query =
                _context
                .AnalisesCelulaDigitacao
                .AsNoTracking()
                .Include(q => q.ColaboradorAtualizouCadastro.Usuario);

            if (dataFinal.HasValue)
                query = query.Where(q => q.DataCadastroAtualizado <= dataFinal);

            if (dataInicial.HasValue)
                query = query.Where(q => q.DataCadastroAtualizado >= dataInicial);

            // Grouping and counting run in the database, and ToList materialises the sorted
            // summary before any cell is written.
            var analises =
                query
                .GroupBy(q => q.ColaboradorAtualizouCadastro)
                .Select(q => new {
                    Nome = q.Key.Usuario.Nome,
                    Quantidade = q.Count()
                })
                .OrderBy(q => q.Nome)
                .ToList();

            using (var pacote = new ExcelPackage()) {
                var planilha = pacote.Workbook.Worksheets.Add("Atualização de cadastro");
                int linha = 1;
                int coluna = 1;

                Value(planilha.Cells[linha, coluna++], "Colaborador");
                Value(planilha.Cells[linha, coluna++], "Quantidade");

                foreach (var analise in analises) {
                    linha++;
                    coluna = 1;
                    Value(planilha.Cells[linha, coluna++], analise.Nome);
                    Value(planilha.Cells[linha, coluna++], analise.Quantidade);
                }

                // After the header writes coluna is 3 whatever the row count, so columns 1 through
                // 3 are styled and auto-fitted. This runs after the data so AutoFit measures the
                // filled cells.
                for (var coluna1 = 1; coluna1 <= coluna; coluna1++) {
                    var estiloLinhaTitulo = planilha.Cells[1, coluna1].Style;
                    estiloLinhaTitulo.Font.Bold = true;
                    estiloLinhaTitulo.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                    planilha.Column(coluna1).AutoFit();
                }

                // GetAsByteArray serialises the workbook before the using block disposes the
                // package.
                return pacote.GetAsByteArray();
            }
        }
    }

    internal sealed class RelatorioDeCategoriaDoAnexo : IRelatorioDeCategoriaDoAnexo {
        private readonly IParceiroRuralContext _context;
        public RelatorioDeCategoriaDoAnexo(IParceiroRuralContext context) => _context = context;
        /// <summary>
        /// Only attachments with a category are kept, because the Categoria column reads
        /// CategoriaDoAnexo.Nome directly.
        /// </summary>
        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento) {
            IQueryable<Anexo> query =
                _context
                .Anexos
                .Include(q => q.CategoriaDoAnexo)
                .AsNoTracking()
                .Where(q => q.IdCategoriaDoAnexo != null);

            if (dataInicial.HasValue)
                query = query.Where(q => dataInicial <= q.DataCriacao);
            if (dataFinal.HasValue)
                query = query.Where(q => dataFinal >= q.DataCriacao);
            // An attachment passes when any of its linked proposals belongs to the unit. The
            // Include brings in the proposal, unit and region chain that the row loop reads.
            if (idUnidadeDeAtendimento.HasValue)
                query =
                    query
                    .Include(q => q.PropostasAnexo.Select(pa => pa.Proposta.UnidadeDeAtendimento.Regiao))
                    .Where(q => q.PropostasAnexo.Any(pa => pa.Proposta.IdUnidadeAtendimento == idUnidadeDeAtendimento));

            using (var pacote = new ExcelPackage()) {
                var planilha = pacote.Workbook.Worksheets.Add("Propostas");

                var linha = 1;
                var coluna = 1;

                // The style is set on the five header cells A1:E1 before their values are written.
                var estiloLinhaTitulo = planilha.Cells[linha, coluna, linha, coluna + 4].Style;
                estiloLinhaTitulo.Font.Bold = true;
                estiloLinhaTitulo.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                Value(planilha.Cells[linha, coluna++], "Região");
                Value(planilha.Cells[linha, coluna++], "Agência");
                Value(planilha.Cells[linha, coluna++], "Nome");
                Value(planilha.Cells[linha, coluna++], "Categoria");
                Value(planilha.Cells[linha, coluna++], "Data");

                // Enumerating the query executes it and reads the attachments one at a time,
                // without buffering them in a list.
                foreach (var anexo in query) {
                    linha++;
                    coluna = 1;
                    // The unit comes from the first linked proposal in the collection's order. An
                    // attachment with no proposals yields null, and both location columns are then
                    // written blank.
                    var unidadeDeAtendimento =
                                    anexo
                                    .PropostasAnexo
                                    .Select(pa => {
                                        return pa.Proposta.UnidadeDeAtendimento;
                                    })
                                    .FirstOrDefault();

                    Value(planilha.Cells[linha, coluna++], unidadeDeAtendimento?.Regiao.Nome ?? string.Empty);
                    Value(planilha.Cells[linha, coluna++], unidadeDeAtendimento?.Nome ?? string.Empty);
                    Value(planilha.Cells[linha, coluna++], anexo.NomeArquivo);
                    Value(planilha.Cells[linha, coluna++], anexo.CategoriaDoAnexo.Nome);
                    Value(planilha.Cells[linha, coluna++], anexo.DataCriacao, DateTimeFormat.Date);

                }

                // After five writes per row coluna ends at 6, so columns 1 through 6 are
                // auto-fitted.
                for (var coluna1 = 1; coluna1 <= coluna; coluna1++)
                    planilha.Column(coluna1).AutoFit();

                return pacote.GetAsByteArray();
            }

        }
    }

}
