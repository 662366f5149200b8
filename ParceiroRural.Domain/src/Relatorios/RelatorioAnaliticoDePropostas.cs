/*
 * Builds an Excel workbook, returned as bytes, with one row for each proposal-action history
 * record that passes the optional filters. Gerar first copies its arguments into instance fields.
 * Filtrar reads those fields to compose a deferred query into _historicos. Gerar then writes a
 * header row and enumerates that query, which runs it, writing one row per record before styling
 * the header and sizing the columns. Because the filters live in fields, each call to Gerar
 * overwrites the values set by the previous call.
 */
using System;
using System.Data.Entity;
using System.Linq;
using System.Linq.Expressions;
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioAnaliticoDePropostas : IRelatorioAnaliticoDePropostas
    {
        /// <summary>
        /// Data source for the history query; it is only read, in Filtrar.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Filter values set by Gerar and read by Filtrar; a null value means that filter is not
        /// applied.
        /// </summary>
        private DateTime? _dataFinal;
        private DateTime? _dataInicial;
        /// <summary>
        /// Query composed by Filtrar; it stays unexecuted until the foreach in Gerar enumerates it.
        /// </summary>
        private IQueryable<Historico> _historicos;
        private AcaoDaProposta? _acaoDaProposta;
        private int? _idUnidadeDeAtendimento;

        public RelatorioAnaliticoDePropostas(IParceiroRuralContext context)
        {
            _context = context;
        }

        public byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeDeAtendimento, AcaoDaProposta? acaoDaProposta)
        {
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _acaoDaProposta = acaoDaProposta;

            // Must run after the fields above are assigned, because Filtrar reads them while
            // composing the query.
            Filtrar();

            using (var package = new ExcelPackage())
            {
                var sheet = package.Workbook.Worksheets.Add("Analítico");
                var row = 1;
                var column = 1;

                // The header texts must stay in the same order as the cell writes in the loop
                // below, since both advance column one cell at a time.
                sheet.Cells[row, column++].Value("Data");
                sheet.Cells[row, column++].Value("Hora");
                sheet.Cells[row, column++].Value("Movimentação");
                sheet.Cells[row, column++].Value("Usuário");
                sheet.Cells[row, column++].Value("E-mail");
                sheet.Cells[row, column++].Value("Código");
                sheet.Cells[row, column++].Value("Código formatado");
                sheet.Cells[row, column++].Value("Valor");
                sheet.Cells[row, column++].Value("Associado");
                sheet.Cells[row, column++].Value("Conta corrente do associado");
                sheet.Cells[row, column++].Value("Região");
                sheet.Cells[row, column++].Value("Número da agência");
                sheet.Cells[row, column++].Value("Agência");
                sheet.Cells[row, column++].Value("Documento do associado");
                sheet.Cells[row, column++].Value("Linha de crédito");
                sheet.Cells[row, column++].Value("BNDES");
                sheet.Cells[row, column++].Value("Renovação simplificada");
                sheet.Cells[row, column++].Value("Pré-aprovado");
                sheet.Cells[row, column++].Value("Revenda");
                sheet.Cells[row, column++].Value("Proagro");
                sheet.Cells[row, column++].Value("Seguro");
                sheet.Cells[row, column++].Value("Contratado no Belterel");
                sheet.Cells[row, column++].Value("Fluxo novo");

                // Enumerating here executes the query; with no matching records only the header
                // row is written.
                foreach (var historico in _historicos)
                {
                    row++;
                    // Each data row restarts at the first column, matching the header layout.
                    column = 1;

                    var proposta = historico.Proposta;
                    var tipoDeEmprestimo = proposta.TipoDeEmprestimo;

                    sheet.Cells[row, column++].Value(historico.Data.ToShortDateString());
                    sheet.Cells[row, column++].Value(historico.Data.ToShortTimeString());
                    sheet.Cells[row, column++].Value(historico.AcaoDaProposta.DisplayName());
                    sheet.Cells[row, column++].Value(historico.Usuario.Nome);
                    sheet.Cells[row, column++].Value(historico.Usuario.Email);
                    sheet.Cells[row, column++].Value(historico.IdProposta);
                    sheet.Cells[row, column++].Value(proposta.VersaoFormatada());
                    // The value is written in decimal format and right-aligned, unlike the centred
                    // flag columns that follow.
                    sheet.Cells[row, column++].Value(proposta.Valor, false, false, false, ExcelRangeHelper.DecimalFormat.Decimal, ExcelHorizontalAlignment.Right);
                    sheet.Cells[row, column++].Value(proposta.Associado.Nome);
                    sheet.Cells[row, column++].Value(proposta.Associado.ContaCorrente, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    sheet.Cells[row, column++].Value(proposta.UnidadeDeAtendimento.Regiao.Nome);
                    sheet.Cells[row, column++].Value(proposta.UnidadeDeAtendimento.Numero);
                    sheet.Cells[row, column++].Value(proposta.UnidadeDeAtendimento.Nome);
                    sheet.Cells[row, column++].Value(proposta.Associado.Documento);
                    sheet.Cells[row, column++].Value(tipoDeEmprestimo.Descricao);
                    sheet.Cells[row, column++].Value(tipoDeEmprestimo.Bndes, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    sheet.Cells[row, column++].Value(tipoDeEmprestimo.RenovacaoSimplificada, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    // PreAprovado may be absent, so the null-conditional operator passes null
                    // instead of throwing.
                    sheet.Cells[row, column++].Value(proposta.PreAprovado?.Aprovado, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    // Yes whenever the proposal has at least one resale entry.
                    sheet.Cells[row, column++].Value(proposta.Revendas.Any(), horizontalAlignment: ExcelHorizontalAlignment.Center);
                    // AnaliseSureg may be absent; its three columns then receive null values.
                    sheet.Cells[row, column++].Value(proposta.AnaliseSureg?.TemSeguroProagro, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    sheet.Cells[row, column++].Value(proposta.AnaliseSureg?.BemPassivelDeSeguro.DisplayName(),
                        horizontalAlignment: ExcelHorizontalAlignment.Center);
                    sheet.Cells[row, column++].Value(proposta.AnaliseSureg?.FoiSeguradoNoBelterel, horizontalAlignment: ExcelHorizontalAlignment.Center);
                    // Unlike the other flag columns, this one is written as the text Sim or Não
                    // rather than as a boolean value.
                    sheet.Cells[row, column++].Value(proposta.FluxoNovo ? "Sim" : "Não");
                }

                // After the header or the last row, column is one past the last written column, so
                // the loop covers every filled column.
                AjustarColuna(sheet, column);

                // Serialized inside the using block, before the package is disposed.
                return package.GetAsByteArray();
            }
        }

        private void Filtrar()
        {
            // The includes eager-load the navigation properties that the row loop reads. The base
            // filter keeps only history entries of type AcaoDaProposta.
            _historicos = _context.Historicos
                .Include(q => q.Proposta.PreAprovado)
                .Include(q => q.Proposta.AnaliseTecnica)
                .Include(q => q.Proposta.TipoDeEmprestimo)
                .Include(q => q.Proposta.Associado)
                .Include(q => q.Proposta.UnidadeDeAtendimento.Regiao)
                .Include(q => q.Proposta.RenovacoesSimplificadas)
                .Include(q => q.Proposta.AnaliseSureg)
                .Include(q => q.Proposta.Revendas)
                .Include(q => q.Usuario)
                .Where(q => q.Tipo == TipoDeHistorico.AcaoDaProposta);

            if (_dataInicial.HasValue)
            {
                // Both sides are truncated to the day, so any record on the start date passes,
                // whatever its time.
                _historicos = _historicos.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.Data));
            }
            if (_dataFinal.HasValue)
            {
                // Truncating q.Data means a record at 18:30 on the final date still passes, so the
                // final day is included in full.
                _historicos = _historicos.Where(q => DbFunctions.TruncateTime(q.Data) <= DbFunctions.TruncateTime(_dataFinal.Value));
            }
            if (_idUnidadeDeAtendimento.HasValue)
            {
                _historicos = _historicos.Where(q => q.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);
            }
            if (_acaoDaProposta.HasValue)
            {
                // Status holds the action as an int, so the enum is cast before the comparison.
                _historicos = _historicos.Where(q => q.Status == (int)_acaoDaProposta);
            }
        }

        /// <summary>
        /// Makes each header cell from column 1 through coluna bold and centred, then auto-sizes
        /// that column to its content.
        /// </summary>
        private static void AjustarColuna(ExcelWorksheet sheet, int coluna)
        {
            for (var i = 1; i <= coluna; i++)
            {
                var header = sheet.Cells[1, i].Style;
                header.Font.Bold = true;
                header.HorizontalAlignment = ExcelHorizontalAlignment.Center;
                sheet.Column(i).AutoFit();
            }
        }
    }
}
