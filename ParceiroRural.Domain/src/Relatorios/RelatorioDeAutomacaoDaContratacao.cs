/*
 * Builds an Excel workbook with one row per loan proposal that is ready for automated contracting,
 * and returns the file as bytes. Gerar first loads two lookup dictionaries from the context into
 * fields, which the row loop then reads. It then filters the proposals, writes a fixed header row,
 * and writes each proposal's values in the same column order as that header. Small static helpers
 * work out the credit line code, the maturity dates, the real-guarantee flag and the CPR
 * breeding-regime label. Header order and data order must be changed together, or values land
 * under the wrong titles.
 */
using IronBug.Helpers;
using OfficeOpenXml;
using OfficeOpenXml.Style;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SistemasDeProducao.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using TipoDeEmprestimo = ParceiroRural.Domain.TiposDeEmprestimos.TipoDeEmprestimo;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TiposDeCultura;
using TipoDeCulturaDaCedulaDoProdutorRural = ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural.TipoDeCulturaDaCedulaDoProdutorRural;
using Xceed.Document.NET;

namespace ParceiroRural.Domain.Relatorios
{
    internal sealed class RelatorioDeAutomacaoDaContratacao : IRelatorioDeAutomacaoDaContratacao
    {
        /// <summary>
        /// Context that supplies the lookup tables and the proposals; it is only read here.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Maps each resource type to its code for the CATEGORIA DO PRODUTO column. It is refilled
        /// at the start of every Gerar call, so it reflects the table at call time.
        /// </summary>
        private Dictionary<TipoDeRecurso, string> _codigosDoTipoDeRecurso;
        /// <summary>
        /// Politically exposed people keyed by document, refilled on every Gerar call; only key
        /// presence is used, to fill the PEP column.
        /// </summary>
        private Dictionary<string, PessoaPoliticamenteExposta> _pessoasPoliticamenteExpostas;

        public RelatorioDeAutomacaoDaContratacao(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// With no id, exports every proposal waiting for operation registration that qualifies for
        /// automation. With an id, exports only that proposal, skipping the status and automation
        /// checks but still applying the guarantee and culture filters.
        /// </summary>
        public byte[] Gerar(int? idProposta = null)
        {
            // ToDictionary throws ArgumentException if two rows share an Id. A loan type whose
            // TipoDeRecurso has no entry makes the indexer in the row loop throw
            // KeyNotFoundException.
            _codigosDoTipoDeRecurso =
                _context.CodigosTipoDeRecurso.ToDictionary(q => q.Id, q => q.Codigo);

            // Keyed by Documento, so duplicate documents in the table make this line throw instead
            // of silently keeping one.
            _pessoasPoliticamenteExpostas =
                _context.PessoasPoliticamenteExpostas.ToDictionary(q => q.Documento, q => q);

            // Eager-loads the references the row loop reads directly. Collections such as
            // Avalistas, Garantias and Parcelas are read later without an Include here.
            var query = _context.Propostas
                .Include(q => q.Associado)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.AnaliseSureg.Empreendimento)
                .Include(q => q.TipoDeSolo)
                .Include(q => q.TipoDeAdDoSolo)
                .Include(q => q.TipoDeCultivar)
                .Include(q => q.TipoDeManejo)
                .Include(q => q.CedulaDoProdutorRural)
                .Include(q => q.UnidadeDeAtendimento)
                .AsNoTracking();

            if (!idProposta.HasValue)
            {
                // Queue mode keeps proposals in the typing-cell status that do not need manual
                // contracting. They must have no SIAC cédula number yet (null or empty both count
                // as missing) and a loan type flagged as automatable.
                query = query.Where(q => q.Status == StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao && !q.AnaliseCelulaDigitacao.NecessarioContratacaoManual && (q.AnaliseCelulaDigitacao.NumeroCedulaSiac == null || q.AnaliseCelulaDigitacao.NumeroCedulaSiac == "") && q.TipoDeEmprestimo.PodeAutomatizar);
            }

            if (idProposta.HasValue)
            {
                query = query.Where(q => q.Id == idProposta.Value);
            }

            // Applies in both modes. It drops proposals whose offered guarantees mention
            // "hipoteca" and those without a subculture whose culture has a non-empty code, so the
            // culture code column can normally be filled.
            query = query.Where(q => !q.AnaliseSureg.GarantiasOferecidas.Contains("hipoteca") && q.TipoDeSubcultura != null && q.TipoDeSubcultura.TipoDeCultura != null &&
                                     q.TipoDeSubcultura.TipoDeCultura.Codigo != "" && q.TipoDeSubcultura.TipoDeCultura.Codigo != null);

            // Oldest status change comes first. The query runs only when the foreach enumerates
            // it.
            var propostas = query.OrderBy(q => q.DataDoUltimoStatus);

            // The package is disposed when the block ends, after GetAsByteArray has produced the
            // bytes.
            using (var package = new ExcelPackage())
            {
                var sheet = package.Workbook.Worksheets.Add("Automação da contratação");
                // Row 1 holds the headers; data rows start at 2.
                int linha = 1;
                // Column cursor advanced with a post-increment after each write, so every call
                // fills the next cell to the right.
                int coluna = 1;

                // The 99 headers below define the layout; each data write in the loop must keep
                // exactly this order.
                sheet.Cells[linha, coluna++].Value("CONTA PROPONENTE");
                sheet.Cells[linha, coluna++].Value("CONTA AVAL");
                sheet.Cells[linha, coluna++].Value("CATEGORIA DO PRODUTO");
                sheet.Cells[linha, coluna++].Value("CÓDIGO DO PRODUTO");
                sheet.Cells[linha, coluna++].Value("NÚMERO DE PARCELAS");
                sheet.Cells[linha, coluna++].Value("IMÓVEL BENEFICIADO");
                sheet.Cells[linha, coluna++].Value("CÓDIGO DA CULTURA");
                sheet.Cells[linha, coluna++].Value("IRRIGADA");
                sheet.Cells[linha, coluna++].Value("BEM PASSÍVEL DE SEGURO");
                sheet.Cells[linha, coluna++].Value("TEM SEGURO PROAGRO");
                sheet.Cells[linha, coluna++].Value("DATA DA APÓLICE");
                sheet.Cells[linha, coluna++].Value("NÚMERO DA APÓLICE");
                sheet.Cells[linha, coluna++].Value("SEGURADORA");
                sheet.Cells[linha, coluna++].Value("SEGURO");
                sheet.Cells[linha, coluna++].Value("FOI SEGURADO NO BELTEREL");
                sheet.Cells[linha, coluna++].Value("VALOR DO SEGURO");
                sheet.Cells[linha, coluna++].Value("EMPREENDIMENTO");
                sheet.Cells[linha, coluna++].Value("ÁREA FINANCIADA");
                sheet.Cells[linha, coluna++].Value("TIPO DE AGRICULTURA");
                sheet.Cells[linha, coluna++].Value("TIPO DE INTEGRAÇÃO");
                sheet.Cells[linha, coluna++].Value("GRÃO/SEMENTE");
                sheet.Cells[linha, coluna++].Value("TIPO DE IRRIGAÇÃO");
                sheet.Cells[linha, coluna++].Value("TIPO DE CULTIVO");
                // The seven headers from TIPO DE AGRICULTURA to TIPO DE CLIMA are filled by the
                // production-system loop. Its list length must stay at seven for the later columns
                // to line up.
                sheet.Cells[linha, coluna++].Value("CICLO DA PRODUÇÃO/FASE DA CRIAÇÃO");
                sheet.Cells[linha, coluna++].Value("TIPO DE CLIMA");
                sheet.Cells[linha, coluna++].Value("ORÇAMENTO PADRÃO");
                sheet.Cells[linha, coluna++].Value("PRODUTIVIDADE ESPERADA");
                sheet.Cells[linha, coluna++].Value("CONTA CORRENTE ASTEC");
                sheet.Cells[linha, coluna++].Value("% ASTEC");
                sheet.Cells[linha, coluna++].Value("VALOR ORÇADO");
                sheet.Cells[linha, coluna++].Value("VALOR RECURSO PRÓPRIO");
                sheet.Cells[linha, coluna++].Value("PREÇO/TONELADA");
                sheet.Cells[linha, coluna++].Value("DATA INICIAL DO PLANTIO");
                sheet.Cells[linha, coluna++].Value("DATA FINAL DO PLANTIO");
                sheet.Cells[linha, coluna++].Value("DATA INICIAL DA COLHEITA");
                sheet.Cells[linha, coluna++].Value("DATA FINAL DA COLHEITA");
                sheet.Cells[linha, coluna++].Value("OBJETO DO FINANCIAMENTO");
                sheet.Cells[linha, coluna++].Value("GARANTIA");
                sheet.Cells[linha, coluna++].Value("VALOR DA GARANTIA");
                sheet.Cells[linha, coluna++].Value("GRAU DA GARANTIA");
                sheet.Cells[linha, coluna++].Value("LOCALIZAÇÃO DO BEM");
                sheet.Cells[linha, coluna++].Value("DESCRIÇÃO DETALHADA DO BEM");
                sheet.Cells[linha, coluna++].Value("% DE REFORÇO MÍNIMO PARA A GARANTIA");
                sheet.Cells[linha, coluna++].Value("NUMERO PROPOSTA");
                sheet.Cells[linha, coluna++].Value("NUMERO DA SOLICITAÇÃO");
                sheet.Cells[linha, coluna++].Value("PARCELAS DA LIBERAÇÃO");
                sheet.Cells[linha, coluna++].Value("PARCELAS DE VENCIMENTO");
                sheet.Cells[linha, coluna++].Value("NÚMERO DO CROQUI");
                sheet.Cells[linha, coluna++].Value("PESSOA POLITICAMENTE EXPOSTA");
                sheet.Cells[linha, coluna++].Value("PRÉ-APROVADO");
                sheet.Cells[linha, coluna++].Value("STATUS RPA");
                sheet.Cells[linha, coluna++].Value("DESCRIÇÃO DA CULTURA");
                sheet.Cells[linha, coluna++].Value("TIPO DE RECURSO");
                sheet.Cells[linha, coluna++].Value("VALOR DAS PARCELAS DE LIBERAÇÃO");
                sheet.Cells[linha, coluna++].Value("RAB");
                sheet.Cells[linha, coluna++].Value("ROB");
                sheet.Cells[linha, coluna++].Value("GARANTIA REAL");
                sheet.Cells[linha, coluna++].Value("SEGURO TRANQUILIDADE");
                sheet.Cells[linha, coluna++].Value("TEM PROTEC");
                sheet.Cells[linha, coluna++].Value("TEM SEGURO OU PROAGRO");
                sheet.Cells[linha, coluna++].Value("TIPO DE SOLO");
                sheet.Cells[linha, coluna++].Value("TIPO DE CULTIVAR");
                sheet.Cells[linha, coluna++].Value("TIPO DE MANEJO");
                sheet.Cells[linha, coluna++].Value("ASTEC SERÁ FINANCIADO?");
                sheet.Cells[linha, coluna++].Value("JUROS");
                sheet.Cells[linha, coluna++].Value("VALOR FINANCIADO");
                sheet.Cells[linha, coluna++].Value("TIPO DE CULTURA DA CPR");
                sheet.Cells[linha, coluna++].Value("UNIDADE DE MEDIDA DA CPR");
                sheet.Cells[linha, coluna++].Value("SITUAÇÃO DA PRODUÇÃO DA CPR");
                sheet.Cells[linha, coluna++].Value("DESCRIÇÃO DO PRODUTO DA CPR");
                sheet.Cells[linha, coluna++].Value("ÁREA TOTAL (HA) DA CPR");
                sheet.Cells[linha, coluna++].Value("PRODUTIVIDADE ESPERADA (HA) DA CPR");
                sheet.Cells[linha, coluna++].Value("SAFRAS / PRAZO (ANOS) DA CPR");
                sheet.Cells[linha, coluna++].Value("TIPO DE ANIMAL DA CPR");
                sheet.Cells[linha, coluna++].Value("TIPO DE OVO DA CPR");
                sheet.Cells[linha, coluna++].Value("QUANTIDADE TOTAL (ANIMAIS/CABEÇA) DA CPR");
                sheet.Cells[linha, coluna++].Value("QUANTIDADE (ANIMAIS/CABEÇA) DA CPR");
                sheet.Cells[linha, coluna++].Value("PRODUTIVIDADE ESPERADA POR ANIMAL DA CPR");
                sheet.Cells[linha, coluna++].Value("PRODUÇÃO TOTAL DA CPR");
                sheet.Cells[linha, coluna++].Value("PREÇO UNITÁRIO ESPERADO DA CPR");
                sheet.Cells[linha, coluna++].Value("QUANTIDADE DE PRODUTO DA CPR");
                sheet.Cells[linha, coluna++].Value("PERÍODOS (ANOS) DA CPR");
                sheet.Cells[linha, coluna++].Value("PRODUÇÃO TOTAL ESPERADA DA CPR");
                sheet.Cells[linha, coluna++].Value("QUANTIDADE DO TERMO DE DEPÓSITO (COMERCIALIZAÇÃO) DA CPR");
                sheet.Cells[linha, coluna++].Value("PREÇO UNITÁRIO (COMERCIALIZAÇÃO) DA CPR");
                sheet.Cells[linha, coluna++].Value("VALOR TOTAL À COMERCIALIZAR DA CPR");
                sheet.Cells[linha, coluna++].Value("PERIODICIDADE DAS PARCELAS");
                sheet.Cells[linha, coluna++].Value("INDEXADOR DE JUROS");
                // A second EMPREENDIMENTO column: the earlier one holds the venture code, this one
                // its name.
                sheet.Cells[linha, coluna++].Value("EMPREENDIMENTO");
                sheet.Cells[linha, coluna++].Value("VENCIMENTO DA PRIMEIRA PARCELA");
                sheet.Cells[linha, coluna++].Value("TIPO DE AD DO SOLO");
                sheet.Cells[linha, coluna++].Value("COMPOSIÇÃO");
                sheet.Cells[linha, coluna++].Value("FINALIDADE");
                sheet.Cells[linha, coluna++].Value("ANOS / EXERCÍCIOS (JURÍDICA) DA CPR");
                sheet.Cells[linha, coluna++].Value("PREÇO UNITÁRIO (JURÍDICA) DA CPR");
                sheet.Cells[linha, coluna++].Value("PRODUÇÃO TOTAL (JURÍDICA) DA CPR");
                sheet.Cells[linha, coluna++].Value("QUANTIDADE (JURÍDICA) DA CPR");
                sheet.Cells[linha, coluna++].Value("LINHA DE CRÉDITO");
                sheet.Cells[linha, coluna++].Value("AGÊNCIA");

                foreach (var p in propostas)
                {
                    // The row number advances before the credit-line check, so a skipped proposal
                    // leaves an empty row in the sheet.
                    linha++;
                    // Resets the cursor so each data row starts at column 1 like the header.
                    coluna = 1;

                    var analiseSureg = p.AnaliseSureg;
                    var cedula = p.CedulaDoProdutorRural;
                    // Computed once per proposal; an empty or whitespace code means the proposal
                    // cannot be contracted automatically.
                    var codigoDaLinhaDeCredito = CodigoDaLinhaDeCredito(p);

                    // Only proposals with a credit line code get their cells written.
                    if (!String.IsNullOrWhiteSpace(codigoDaLinhaDeCredito))
                    {
                        sheet.Cells[linha, coluna++].Value(p.Associado.ContaCorrente, horizontalAlignment: ExcelHorizontalAlignment.Center);
                        // Guarantor accounts joined with ";", giving an empty string when there
                        // are none.
                        sheet.Cells[linha, coluna++].Value(string.Join(";", p.Avalistas.Select(q => q.ContaCorrente)));
                        sheet.Cells[linha, coluna++].Value(_codigosDoTipoDeRecurso[p.TipoDeEmprestimo.TipoDeRecurso]);
                        sheet.Cells[linha, coluna++].Value(codigoDaLinhaDeCredito);
                        sheet.Cells[linha, coluna++].Value(p.NumeroDeParcelasDaOperacao);
                        // Each property registration number gets a "*" prefix, for example
                        // registrations 12 and 34 give "*12;*34".
                        sheet.Cells[linha, coluna++].Value(string.Join(";", p.AnalisesTecnicaMatriculas.Select(q => "*" + q.Matricula.Numero)));
                        // The proposal's own culture wins over the subculture's culture. The
                        // filter guarantees the latter has a code, so an empty result only happens
                        // when neither is set.
                        sheet.Cells[linha, coluna++].Value((p.TipoDeCultura ?? p.TipoDeSubcultura?.TipoDeCultura)?.Codigo ?? "");
                        // Null counts as "Não" here, unlike the three-state columns that use
                        // TratarBoolNaoPreenchido.
                        sheet.Cells[linha, coluna++].Value(analiseSureg.CulturaIrrigada == true ? "Sim" : "Não");
                        sheet.Cells[linha, coluna++].Value(analiseSureg.BemPassivelDeSeguro.DisplayName());
                        sheet.Cells[linha, coluna++].Value(analiseSureg.TemSeguroProagro == true ? "Sim" : "Não");
                        // ToShortDateString follows the current thread culture, so the date format
                        // depends on where the export runs.
                        sheet.Cells[linha, coluna++].Value(analiseSureg.DataDaApolice.ToShortDateString());
                        sheet.Cells[linha, coluna++].Value(analiseSureg.NumeroDaApolice);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.QualSeguradora);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.TipoDeSeguro?.Nome);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.FoiSeguradoNoBelterel);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ValorDoSeguro, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.Empreendimento?.Codigo ?? "");
                        // Financed areas listed in the same order as the registrations two columns
                        // earlier, so positions match between the two lists.
                        sheet.Cells[linha, coluna++].Value(string.Join(";", p.AnalisesTecnicaMatriculas.Select(q => q.AreaFinanciada)));

                        // The helper's order fixes which header each production-system code falls
                        // under.
                        var sistemasDeProducaoOrdenados = TipoDeSistemaDeProducaoHelper.Listar();

                        for (int i = 0; i < sistemasDeProducaoOrdenados.Length; i++)
                        {
                            var tipo = sistemasDeProducaoOrdenados[i];
                            var sistemaDeProducao = analiseSureg.SistemasDeProducao.FirstOrDefault(q => q.Tipo == tipo);
                            // A system type the analysis lacks is written as 0 rather than left
                            // blank.
                            sheet.Cells[linha, coluna++].Value(sistemaDeProducao == null ? 0 : sistemaDeProducao.Codigo);
                        }

                        sheet.Cells[linha, coluna++].Value(analiseSureg.OrcamentoPadrao == true ? "Sim" : "Não");
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ProdutividadeEsperada, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(p.TecnicoAgronomo?.ContaCorrenteParaAstec);
                        // Percentage computed by the proposal itself, written with the shared
                        // decimal format.
                        sheet.Cells[linha, coluna++].Value(p.PorcentagemDaAstec(), format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ValorOrcado, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ValorDoRecursoProprio, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ValorPorTonelada, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(p.DataInicialDePlantio, format: ExcelRangeHelper.DateTimeFormat.Date);
                        sheet.Cells[linha, coluna++].Value(p.DataFinalDePlantio, format: ExcelRangeHelper.DateTimeFormat.Date);
                        sheet.Cells[linha, coluna++].Value(p.DataInicialDeColheita, format: ExcelRangeHelper.DateTimeFormat.Date);
                        sheet.Cells[linha, coluna++].Value(p.DataFinalDeColheita, format: ExcelRangeHelper.DateTimeFormat.Date);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ObjetoFinanciado);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.GarantiasOferecidas);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ReceitaBrutaEsperada, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(string.Join(";", p.Garantias.Select(q => q.Grau)));
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ImoveisBeneficiados);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.DescricaoDoPenhor);
                        sheet.Cells[linha, coluna++].Value(string.Join(";", p.Garantias.Select(q => q.Reforco)));
                        sheet.Cells[linha, coluna++].Value(p.Id);
                        sheet.Cells[linha, coluna++].Value(p.AnaliseCelulaDigitacao?.NumeroCedulaSiac);
                        // Due dates of every release instalment, joined with ";" in the
                        // collection's order.
                        sheet.Cells[linha, coluna++].Value(string.Join(";", analiseSureg.Parcelas.Select(q => q.Vencimento.ToShortDateString())));
                        // Maturity date text comes from ParcelaDeVencimento. It may hold two dates
                        // for Pronaf loans, or be null when no harvest end date is set.
                        sheet.Cells[linha, coluna++].Value(ParcelaDeVencimento(p));
                        sheet.Cells[linha, coluna++].Value(analiseSureg.CodigoDoCroqui);
                        // Dictionary lookup by the associate's document. ContainsKey throws
                        // ArgumentNullException if that document is null.
                        sheet.Cells[linha, coluna++].Value(_pessoasPoliticamenteExpostas.ContainsKey(p.Associado.Documento) ? "Sim" : "Não");
                        // A missing pre-approval counts as "Não".
                        sheet.Cells[linha, coluna++].Value(p.PreAprovado?.Aprovado == true ? "Sim" : "Não");
                        // STATUS RPA is always written empty.
                        sheet.Cells[linha, coluna++].Value("");
                        sheet.Cells[linha, coluna++].Value((p.TipoDeCultura ?? p.TipoDeSubcultura?.TipoDeCultura)?.Descricao ?? "");
                        sheet.Cells[linha, coluna++].Value(p.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao.DisplayName());
                        // Instalment amounts formatted with "n2" in the current culture and joined
                        // with ";".
                        sheet.Cells[linha, coluna++].Value(string.Join(";", analiseSureg.Parcelas.Select(q=>q.Valor.ToString("n2"))));
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ReceitaAnualBruta, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.ReceitaOperacionalBruta, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(GarantiaReal(p) == true ? "Sim" : "Não");
                        sheet.Cells[linha, coluna++].Value(p.SeguroTranquilidadeFinanceira.DisplayName());
                        // Three-state output, where an unanswered value stays blank instead of
                        // becoming "Não".
                        sheet.Cells[linha, coluna++].Value(TratarBoolNaoPreenchido(p.TemProtec));
                        sheet.Cells[linha, coluna++].Value(TratarBoolNaoPreenchido(p.TemSeguroOuProagro));
                        sheet.Cells[linha, coluna++].Value(p.TipoDeSolo?.Nome);
                        sheet.Cells[linha, coluna++].Value(p.TipoDeCultivar?.Nome);
                        sheet.Cells[linha, coluna++].Value(p.TipoDeManejo?.Nome);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.AstecSeraFinanciado == true ? "Sim" : "Não");
                        sheet.Cells[linha, coluna++].Value(p.Juros, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(p.Valor, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        // Every CPR column uses null propagation, so a proposal without a cédula
                        // gets empty cells instead of an exception.
                        sheet.Cells[linha, coluna++].Value(cedula?.TipoDeCultura?.Nome);
                        sheet.Cells[linha, coluna++].Value(cedula?.TipoDeCultura?.UnidadeDeMedida?.Nome);
                        sheet.Cells[linha, coluna++].Value(cedula?.FaseDeProducao?.DisplayName());
                        // Breeding regime collapsed into "Pastagem", "Confinamento" or blank.
                        sheet.Cells[linha, coluna++].Value(TratarRegimeDeCriacaoDaCpr(cedula?.RegimeDeCriacao));
                        sheet.Cells[linha, coluna++].Value(cedula?.AreaTotal?.ToString("n2"));
                        sheet.Cells[linha, coluna++].Value(cedula?.ProdutividadeEsperadaPorHectare);
                        sheet.Cells[linha, coluna++].Value(cedula?.Safras);
                        sheet.Cells[linha, coluna++].Value(cedula?.TipoDeAnimal?.Nome);
                        sheet.Cells[linha, coluna++].Value(cedula?.TipoDeOvo?.DisplayName());
                        sheet.Cells[linha, coluna++].Value(cedula?.QuantidadeTotalDeAnimais);
                        sheet.Cells[linha, coluna++].Value(cedula?.QuantidadeDeAnimais);
                        sheet.Cells[linha, coluna++].Value(cedula?.ProdutividadeEsperadaPorAnimal);
                        sheet.Cells[linha, coluna++].Value(cedula?.ProducaoTotal);
                        sheet.Cells[linha, coluna++].Value(cedula?.PrecoUnitarioEsperado?.ToString("n2"));
                        sheet.Cells[linha, coluna++].Value(cedula?.QuantidadeDeProdutoDaCpr);
                        // Periods get a " (anos)" suffix, so a value of 3 is written as "3
                        // (anos)".
                        sheet.Cells[linha, coluna++].Value((cedula?.Periodos != null) ? $"{cedula.Periodos} (anos)" : null);
                        // Expected total production is calculated by the cédula, and a null result
                        // leaves the cell empty.
                        sheet.Cells[linha, coluna++].Value(cedula?.CalcularProducaoTotalEsperada()?.ToString("n2"));
                        sheet.Cells[linha, coluna++].Value(cedula?.QuantidadeDoTermoDeDepositoDaComercializacao);
                        sheet.Cells[linha, coluna++].Value(cedula?.PrecoUnitarioDaComercializacao?.ToString("n2"));
                        // Total value to commercialise is calculated by the cédula and formatted
                        // with two decimals.
                        sheet.Cells[linha, coluna++].Value(cedula?.CalcularValorTotalAComercializar()?.ToString("n2"));
                        sheet.Cells[linha, coluna++].Value(analiseSureg.PeriodicidadeDasParcelas?.DisplayName());
                        sheet.Cells[linha, coluna++].Value(p.IndexadorDeJuros?.Descricao);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.Empreendimento?.Nome);
                        sheet.Cells[linha, coluna++].Value(analiseSureg.PrimeiraParcelaDeVencimento.ToShortDateString());
                        sheet.Cells[linha, coluna++].Value(p.TipoDeAdDoSolo?.Nome);
                        sheet.Cells[linha, coluna++].Value(p.Composicao);
                        sheet.Cells[linha, coluna++].Value(p.CodigoDaFinalidade);
                        sheet.Cells[linha, coluna++].Value(cedula?.AnosExercicioParaJuridica);
                        sheet.Cells[linha, coluna++].Value(cedula?.PrecoUnitarioParaJuridica, format: ExcelRangeHelper.DecimalFormat.Decimal, horizontalAlignment: ExcelHorizontalAlignment.Right);
                        sheet.Cells[linha, coluna++].Value(cedula?.CalcularProducaoTotalParaJuridica());
                        sheet.Cells[linha, coluna++].Value(cedula?.QuantidadeParaJuridica);
                        sheet.Cells[linha, coluna++].Value(p.TipoDeEmprestimo.Descricao);
                        // The service unit is eager-loaded by the query, so its number is
                        // available without another fetch.
                        sheet.Cells[linha, coluna++].Value(p.UnidadeDeAtendimento.Numero);
                    }
                }

                // The bound is coluna as the last iteration left it. That is one past the last
                // filled column, or 100 right after the header when no proposal was read. It is 1
                // if the last proposal was skipped.
                for (int col = 1; col <= coluna; col++)
                {
                    var cabecalho = sheet.Cells[1, col].Style;
                    cabecalho.Font.Bold = true;
                    cabecalho.HorizontalAlignment = ExcelHorizontalAlignment.Center;

                    // AutoFit sizes each column to its widest content, headers included.
                    sheet.Column(col).AutoFit();
                }

                // Serialises the workbook to .xlsx bytes before the using block disposes the
                // package.
                return package.GetAsByteArray();
            }
        }


        /// <summary>
        /// Maps a nullable flag to three states: null gives "", false gives "Não", true gives
        /// "Sim".
        /// </summary>
        private static string TratarBoolNaoPreenchido(bool? valor)
        {
            if (valor == null) return "";
            return valor == false ? "Não" : "Sim";
        }

        /// <summary>
        /// A per-culture exception code on the loan type wins over the loan type's own code. The
        /// first exception whose culture id equals the subculture's culture id is used. Without a
        /// subculture, no exception matches and the default code is returned.
        /// </summary>
        private static string CodigoDaLinhaDeCredito(Proposta proposta)
        {
            var codigoDeExcecao = proposta.TipoDeEmprestimo.CodigosDeExcecaoPelaCultura.FirstOrDefault(q => proposta.TipoDeSubcultura != null && q.IdTipoDeCultura == proposta.TipoDeSubcultura.IdTipoCultura);
            return (codigoDeExcecao != null) ? codigoDeExcecao.Codigo : proposta.TipoDeEmprestimo.Codigo;
        }

        /// <summary>
        /// Derives maturity dates from the harvest end date, returning null when there is none.
        /// </summary>
        private static string ParcelaDeVencimento(Proposta proposta)
        {
            if (proposta.DataFinalDeColheita == null) return null;
            var a = proposta.DataFinalDeColheita.Value;

            // Pronaf loans mature 90 days after the harvest end, all others 60 days after it.
            a = proposta.TipoDeEmprestimo.Pronaf ? a.AddDays(90) : a.AddDays(60);

            if (proposta.TipoDeEmprestimo.Pronaf)
            {
                // For a Pronaf loan with harvest end on day D, the result is D+90 minus one month,
                // then D+90, separated by ";".
                return a.AddMonths(-1).ToShortDateString() + ";" + a.ToShortDateString();
            }

            return a.ToShortDateString();
        }

        /// <summary>
        /// True only when the proposal has at least one guarantee that is neither exactly "Aval"
        /// nor has "Penhor" in its description.
        /// </summary>
        private static bool GarantiaReal(Proposta proposta)
        {
            // No guarantees means no real guarantee.
            if (!proposta.Garantias.Any())
            {
                return false;
            }

            // For example, guarantees described as "Aval" and "Penhor de safra" give false. Adding
            // any guarantee with another description makes the method return true.
            if (proposta.Garantias.All(q => q.TipoDeGarantia.Descricao == "Aval" || q.TipoDeGarantia.Descricao.Contains("Penhor")))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Extensivo and SemiIntensivo map to "Pastagem", Intensivo maps to "Confinamento", and
        /// null or any other value gives "".
        /// </summary>
        private static string TratarRegimeDeCriacaoDaCpr(RegimeDeCriacaoDaCedulaDoProdutorRural? regimeDeCriacao)
        {
            if (regimeDeCriacao != null)
            {
                switch (regimeDeCriacao.Value)
                {
                    case RegimeDeCriacaoDaCedulaDoProdutorRural.Extensivo:
                    case RegimeDeCriacaoDaCedulaDoProdutorRural.SemiIntensivo:
                        return "Pastagem";
                    case RegimeDeCriacaoDaCedulaDoProdutorRural.Intensivo:
                        return "Confinamento";
                }
            }

            return "";
        }
    }
}
