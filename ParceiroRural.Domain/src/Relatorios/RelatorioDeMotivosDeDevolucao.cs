/*
 * Builds an Excel report of returned or rejected proposal attachments and of recorded reasons for
 * returning an analysis, filtered by an optional date range and service unit. Gerar stores its
 * arguments in fields and then calls Filtrar, which runs three queries in a fixed order. The first
 * query replaces _itens and the next two append to it. Each entity loaded becomes an
 * ItemDoRelatorio through the constructor for its type. The rows are sorted by Data and written
 * one per sheet row under a header, and the workbook is returned as bytes.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.Propostas;
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;

namespace ParceiroRural.Domain.Relatorios
{
    /// <summary>
    /// Calls to Gerar on one instance share the filter fields and _itens, so each call overwrites
    /// the state of the previous one.
    /// </summary>
    internal sealed class RelatorioDeMotivosDeDevolucao : IRelatorioDeMotivosDeDevolucao
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// These three fields hold the arguments of the current Gerar call. A null value means that
        /// filter is not applied.
        /// </summary>
        private DateTime? _dataInicial;
        private DateTime? _dataFinal;
        private int? _idUnidadeDeAtendimento;
        /// <summary>
        /// Filled by FiltrarAnaliseSuregMotivoAnexo, which assigns a new list, and extended by the
        /// two queries after it.
        /// </summary>
        private List<ItemDoRelatorio> _itens;
        /// <summary>
        /// Attachment statuses that make an attachment row part of the report. Only the two
        /// attachment queries use this list; the return-reason query has no status filter.
        /// </summary>
        private static readonly StatusDoAnexo[] Statuses =
        {
            StatusDoAnexo.Devolvido,
            StatusDoAnexo.Reprovado,
        };

        public RelatorioDeMotivosDeDevolucao(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Returns the bytes of an xlsx workbook with a single sheet. Any argument may be null to
        /// leave that dimension unfiltered.
        /// </summary>
        public Byte[] Gerar(DateTime? dataInicial, DateTime? dataFinal, Int32? idUnidadeDeAtendimento)
        {
            _idUnidadeDeAtendimento = idUnidadeDeAtendimento;
            _dataFinal = dataFinal;
            _dataInicial = dataInicial;

            // Must run before the sheet is written, because _itens is only assigned inside
            // Filtrar.
            Filtrar();

            using (var package = new ExcelPackage())
            {
                var worksheet = package.Workbook.Worksheets.Add("Propostas");

                // Row 1 is the header, so data rows start at row 2. colunaAtual advances after
                // each cell, which places the 13 headers in columns 1 to 13.
                var linhaAtual = 1;
                var colunaAtual = 1;

                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Nº Proposta", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Regional", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Agência", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Criador", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Associado", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Conta corrente", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Analista", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Data da análise", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Linha de crédito", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Motivo", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Local de uso", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Parecer", false, bold: false, false);
                ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], "Status da proposta", false, bold: false, false);

                // Enumerable.OrderBy is stable. Items with equal Data therefore keep the order of
                // the queries: attachment reasons, then attachment history, then return reasons.
                foreach (var item in _itens.OrderBy(q => q.Data))
                {
                    linhaAtual += 1;
                    // Each item starts a new row at column 1, so its cells line up with the header
                    // order written above.
                    colunaAtual = 1;

                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.VersaoDaProposta, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDaRegiao, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDaUnidadeDeAtendimento, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDoCriador, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDoAssociado, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.ContaCorrenteDoAssociado, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDoUsuario, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.Data, false, bold: false, false, ExcelRangeHelper.DateTimeFormat.Date);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.NomeDaLinhaDeCredito, false, bold: false, false);
                    // The Motivo column shows the attachment's description when it is not null and
                    // falls back to Motivo otherwise. Return-reason rows have no attachment
                    // description, so they show the reason name.
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.DescricaoDoAnexoNecessario ?? item.Motivo, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.LocalDeUso, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.Parecer, false, bold: false, false);
                    ExcelRangeHelper.Value(worksheet.Cells[linhaAtual, colunaAtual++], item.StatusDaProposta, false, bold: false, false);
                }

                // Whether or not any item was written, colunaAtual is 14 here, because the header
                // and every data row both end by advancing past column 13. The loop therefore runs
                // i from 1 to 14.
                for (var i = 1; i <= colunaAtual; i++)
                {
                    var style = worksheet.Cells[1, i].Style;
                    style.Font.Bold = true;
                    style.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // Columns 10 and 12 are Motivo and Parecer. They keep their default width
                    // instead of being auto-fitted; Parecer can hold several joined observation
                    // lines.
                    if (i == 10 || i == 12)
                        continue;

                    worksheet.Column(i).AutoFit();
                }

                // Serializes the workbook while the package is still open, before the using block
                // disposes it.
                return package.GetAsByteArray();
            }
        }

        /// <summary>
        /// The order matters: the first filter creates _itens and the other two call AddRange on
        /// it.
        /// </summary>
        private void Filtrar()
        {
            FiltrarAnaliseSuregMotivoAnexo();
            FiltrarHistoricoAnaliseSuregAnexo();
            FiltrarMotivoDeDevolucaoDaAnaliseSureg();
        }

        /// <summary>
        /// Loads links between an attachment analysis and an attachment reason whose status is
        /// Devolvido or Reprovado. The Include chains load the navigation paths that the matching
        /// ItemDoRelatorio constructor reads.
        /// </summary>
        private void FiltrarAnaliseSuregMotivoAnexo()
        {
            var query = _context.AnalisesSuregAnexoMotivoAnexo
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.Proposta.Colaborador.Usuario)
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.Proposta.Associado)
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.Proposta.UnidadeDeAtendimento.Regiao)
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.Proposta.TipoDeEmprestimo)
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.HistoricoDaProposta.Proposta)
                .Include(q => q.AnaliseSuregAnexo.AnaliseSureg.Colaborador.Usuario)
                .Where(q => Statuses.Contains(q.MotivoAnexo.Status));

            // A row matches the unit if either the analysis's proposal or the proposal reached
            // through its proposal history belongs to it. The sheet still shows the unit of the
            // analysis's proposal.
            if (_idUnidadeDeAtendimento.HasValue)
                query = query.Where(q => q.AnaliseSuregAnexo.AnaliseSureg.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento
                    || q.AnaliseSuregAnexo.AnaliseSureg.HistoricoDaProposta.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);

            // TruncateTime compares calendar days only, which makes both bounds inclusive. An
            // analysis created late in the afternoon of the final day still passes a dataFinal set
            // to midnight of that day.
            if (_dataInicial.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.AnaliseSuregAnexo.AnaliseSureg.DataCriacao));

            if (_dataFinal.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(q.AnaliseSuregAnexo.AnaliseSureg.DataCriacao) <= DbFunctions.TruncateTime(_dataFinal));

            // ToList runs the SQL first, so the constructor, DisplayName and PropostaHelper run in
            // memory. This assignment discards the items of any earlier Gerar call.
            _itens = query
                .ToList()
                .Select(q => new ItemDoRelatorio(q))
                .ToList();
        }

        /// <summary>
        /// Loads attachment history records. Their own Status is checked against Statuses, and
        /// their own creation date is used for the date range.
        /// </summary>
        private void FiltrarHistoricoAnaliseSuregAnexo()
        {
            var query = _context.HistoricosAnaliseSuregAnexo
                .Include(q => q.HistoricoAnaliseSureg.AnaliseSureg.Proposta.Colaborador.Usuario)
                .Include(q => q.HistoricoAnaliseSureg.AnaliseSureg.Proposta.Associado)
                .Include(q => q.HistoricoAnaliseSureg.AnaliseSureg.Proposta.TipoDeEmprestimo)
                .Include(q => q.HistoricoAnaliseSureg.AnaliseSureg.Proposta.UnidadeDeAtendimento.Regiao)
                .Include(q => q.HistoricoAnaliseSureg.HistoricoDaProposta.Proposta.Associado)
                .Where(q => Statuses.Contains(q.Status));

            // Uses the same unit rule as the first query: the analysis's proposal or the proposal
            // in the proposal history.
            if (_idUnidadeDeAtendimento.HasValue)
                query = query.Where(q => q.HistoricoAnaliseSureg.AnaliseSureg.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento
                    || q.HistoricoAnaliseSureg.HistoricoDaProposta.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);

            if (_dataInicial.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.HistoricoAnaliseSureg.DataCriacao));

            if (_dataFinal.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(q.HistoricoAnaliseSureg.DataCriacao) <= DbFunctions.TruncateTime(_dataFinal));

            // Appends to the list created by the first query, so these rows join that one
            // collection before sorting.
            _itens.AddRange(query
                .ToList()
                .Select(q => new ItemDoRelatorio(q))
                .ToList());
        }

        /// <summary>
        /// Loads the return reasons recorded for an analysis. Every reason matching the unit and
        /// date filters is included, whatever the status.
        /// </summary>
        private void FiltrarMotivoDeDevolucaoDaAnaliseSureg()
        {
            var query = _context.MotivosDeDevolucaoDaAnaliseSureg
                .Include(q => q.MotivoDeDevolucao)
                .Include(q => q.AnaliseSureg.Proposta.Colaborador.Usuario)
                .Include(q => q.AnaliseSureg.Proposta.Associado)
                .Include(q => q.AnaliseSureg.Proposta.TipoDeEmprestimo)
                .Include(q => q.AnaliseSureg.Proposta.UnidadeDeAtendimento.Regiao)
                .Include(q => q.AnaliseSureg.Colaborador.Usuario)
                .Include(q => q.AnaliseSureg.HistoricosDaAnaliseSureg)
                .AsQueryable();

            // Unlike the other two queries, only the analysis's own proposal is checked for the
            // unit.
            if (_idUnidadeDeAtendimento.HasValue)
                query = query.Where(q => q.AnaliseSureg.Proposta.IdUnidadeAtendimento == _idUnidadeDeAtendimento);

            // The date range here applies to the reason record's DataDeCricao, not to the analysis
            // date.
            if (_dataInicial.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(_dataInicial) <= DbFunctions.TruncateTime(q.DataDeCricao));

            if (_dataFinal.HasValue)
                query = query.Where(q => DbFunctions.TruncateTime(q.DataDeCricao) <= DbFunctions.TruncateTime(_dataFinal));

            // Materialized before projection, like the other queries, so the observation text can
            // be built in memory.
            _itens.AddRange(query
                .ToList()
                .Select(q => new ItemDoRelatorio(q))
                .ToList());
        }

        /// <summary>
        /// One sheet row. Each constructor fills the properties its source can supply; the rest
        /// stay null and produce empty cells.
        /// </summary>
        private sealed class ItemDoRelatorio
        {
            /// <summary>
            /// Sets both DescricaoDoAnexoNecessario and Motivo. Data is the analysis creation date,
            /// the same field the query filters on.
            /// </summary>
            public ItemDoRelatorio(AnaliseSuregAnexoMotivoAnexo item)
            {
                var analise = item.AnaliseSuregAnexo.AnaliseSureg;
                var proposta = analise.Proposta;
                var associado = proposta.Associado;
                var anexo = item.AnaliseSuregAnexo.Anexo.AnexoNecessario;
                var motivoAnexo = item.MotivoAnexo;

                VersaoDaProposta = PropostaHelper.VersaoFormatada(proposta);
                NomeDaRegiao = proposta.UnidadeDeAtendimento.Regiao.Nome;
                NomeDaUnidadeDeAtendimento = proposta.UnidadeDeAtendimento.Nome;
                NomeDoCriador = proposta.Colaborador.Usuario.Nome;
                NomeDoAssociado = associado.Nome;
                ContaCorrenteDoAssociado = associado.ContaCorrente;
                NomeDoUsuario = analise.Colaborador.Usuario.Nome;
                Data = analise.DataCriacao;
                NomeDaLinhaDeCredito = proposta.TipoDeEmprestimo.Descricao;
                DescricaoDoAnexoNecessario = anexo.Descricao;
                Motivo = motivoAnexo.Descricao;
                LocalDeUso = anexo.LocalUso.DisplayName();
                // Parecer comes from the Motivo text of the attachment analysis, not from the
                // attachment reason.
                Parecer = item.AnaliseSuregAnexo.Motivo;
                StatusDaProposta = proposta.Status.DisplayName();
            }

            /// <summary>
            /// Leaves Motivo null, so the Motivo column always shows the attachment description for
            /// these rows. Data is the history record's creation date.
            /// </summary>
            public ItemDoRelatorio(HistoricoAnaliseSuregAnexo item)
            {
                var analise = item.HistoricoAnaliseSureg.AnaliseSureg;
                var proposta = analise.Proposta;
                var associado = proposta.Associado;
                var anexo = item.Anexo.AnexoNecessario;

                VersaoDaProposta = PropostaHelper.VersaoFormatada(proposta);
                NomeDaRegiao = proposta.UnidadeDeAtendimento.Regiao.Nome;
                NomeDoCriador = proposta.Colaborador.Usuario.Nome;
                NomeDaUnidadeDeAtendimento = proposta.UnidadeDeAtendimento.Nome;
                NomeDoAssociado = associado.Nome;
                ContaCorrenteDoAssociado = associado.ContaCorrente;
                NomeDoUsuario = analise.Colaborador.Usuario.Nome;
                Data = item.HistoricoAnaliseSureg.DataCriacao;
                NomeDaLinhaDeCredito = proposta.TipoDeEmprestimo.Descricao;
                DescricaoDoAnexoNecessario = anexo.Descricao;
                LocalDeUso = anexo.LocalUso.DisplayName();
                // Parecer is the Motivo text stored on the history record.
                Parecer = item.Motivo;
                StatusDaProposta = proposta.Status.DisplayName();
            }

            /// <summary>
            /// Leaves DescricaoDoAnexoNecessario and LocalDeUso null. Parecer combines the
            /// observations of the analysis and of all its histories.
            /// </summary>
            public ItemDoRelatorio(MotivoDeDevolucaoDaAnaliseSureg item)
            {
                var analise = item.AnaliseSureg;
                var proposta = analise.Proposta;
                var associado = proposta.Associado;
                // Starts with the analysis's own version and observation, then adds each history
                // entry.
                var observacoes = new List<(int Versao, String Observacao)> { (analise.Versao, analise.Observacao) };

                foreach (var historico in item.AnaliseSureg.HistoricosDaAnaliseSureg)
                {
                    observacoes.Add((historico.Versao, historico.Observacao));
                }

                // Entries are sorted by Versao and joined with newlines. For example, an analysis
                // at version 3 with histories at versions 1 and 2 yields three lines in the order
                // 1, 2, 3, each formatted as "Versão: n: text". A null observation still produces
                // a line with nothing after the colon.
                var observacao = string.Join("\n", observacoes.OrderBy(q => q.Versao).Select(q => $"Versão: {q.Versao}: {q.Observacao}"));

                VersaoDaProposta = PropostaHelper.VersaoFormatada(proposta);
                NomeDaRegiao = proposta.UnidadeDeAtendimento.Regiao.Nome;
                NomeDaUnidadeDeAtendimento = proposta.UnidadeDeAtendimento.Nome;
                NomeDoCriador = proposta.Colaborador.Usuario.Nome;
                NomeDoAssociado = associado.Nome;
                ContaCorrenteDoAssociado = associado.ContaCorrente;
                NomeDoUsuario = analise.Colaborador.Usuario.Nome;
                Data = item.DataDeCricao;
                NomeDaLinhaDeCredito = proposta.TipoDeEmprestimo.Descricao;
                // The Motivo column shows this reason name, because DescricaoDoAnexoNecessario is
                // null for these rows.
                Motivo = item.MotivoDeDevolucao.Nome;
                Parecer = observacao;
                StatusDaProposta = proposta.Status.DisplayName();
            }

            /// <summary>
            /// All properties are get-only and set once in the constructor that built the item.
            /// </summary>
            public String VersaoDaProposta { get; }
            public String NomeDaRegiao { get; }
            public String NomeDaUnidadeDeAtendimento { get; }
            public String NomeDoCriador { get; }
            public String NomeDoAssociado { get; }
            public String ContaCorrenteDoAssociado { get; }
            public String NomeDoUsuario { get; }
            /// <summary>
            /// Used both as the sort key and as the date cell written in the Date format.
            /// </summary>
            public DateTime Data { get; }
            public String NomeDaLinhaDeCredito { get; }
            public String DescricaoDoAnexoNecessario { get; }
            public String Motivo { get; }
            public String LocalDeUso { get; }
            public String Parecer { get; }
            public String StatusDaProposta { get; }
        }
    }
}
