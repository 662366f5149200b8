/*
 * Builds a Word document with a credit opinion for one proposal and returns its bytes. Gerar loads
 * the proposal and runs the payment-capacity verifier when a capacity record exists. It then finds
 * the matching current-world associate by checking account and writes the sections in a fixed
 * order into an in-memory DocX. The private section methods read instance fields that Gerar sets:
 * _document, _proposta, _associadoMundoAtual, the capacity results and the guarantor flag. They
 * only make sense during a Gerar call, and each call overwrites that state for the next.
 */
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.MundoAtual;
using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xceed.Document.NET;
using Xceed.Words.NET;

namespace ParceiroRural.Domain.Propostas
{
    public sealed class GeradorDeParecerImpresso : IGeradorDeParecerImpresso
    {
        private readonly IParceiroRuralContext _context;
        private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        /// <summary>
        /// Set only inside Gerar's using block. The section methods write to it, and it is disposed
        /// when Gerar returns.
        /// </summary>
        private DocX _document;
        private Proposta _proposta;
        private AssociadoMundoAtual _associadoMundoAtual;
        /// <summary>
        /// Maps each group title to the rows shown under it. It is not cleared when a later
        /// proposal has no capacity record, but the table method checks that record itself, so
        /// stale rows are not printed.
        /// </summary>
        private Dictionary<string, CapacidadesDePagamento.Models.Linha[]> _resultadosDaCapacidadeDePagamento = new Dictionary<string, CapacidadesDePagamento.Models.Linha[]>();
        private bool _avalistaDemonstraRespaldoPatrimonial;
        /// <summary>
        /// Spacing after each body paragraph, passed to DocX's SpacingAfter.
        /// </summary>
        private const int SpacingAfter = 12;

        public GeradorDeParecerImpresso(IParceiroRuralContext context,
            IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento)
        {
            _context = context;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
        }

        public byte[] Gerar(int idProposta)
        {
            // First throws InvalidOperationException when no proposal has this id, so an unknown
            // id produces no document.
            _proposta = _context.Propostas.First(q => q.Id == idProposta);
            // Without a capacity record the guarantor flag is false and no results are produced.
            _avalistaDemonstraRespaldoPatrimonial = false;
            if (_proposta.CapacidadeDePagamento != null)
            {
                // The verifier is run before its results and guarantor flag are read.
                var verificador = _fabricaDeVerificadorDeCapacidadeDePagamento.Criar(_proposta.CapacidadeDePagamento);
                verificador.Verificar();
                _resultadosDaCapacidadeDePagamento = verificador.Resultados();
                _avalistaDemonstraRespaldoPatrimonial = verificador.AvalistasTemPortePatrimonial;
            }
            // Matched by checking account. It is null when nothing matches, and
            // HistoricoNaCooperativa then leaves out the since-date, cheque limit and capital.
            _associadoMundoAtual = _context.AssociadosDoMundoAtual
                .FirstOrDefault(q => q.ContaCorrente == _proposta.Associado.ContaCorrente);
            // The document writes into this memory stream. Both are disposed on return, after the
            // bytes have been copied out.
            using (var stream = new MemoryStream())
            using (_document = DocX.Create(stream))
            {
                // Evaluated before any text is written; it reads only proposal and capacity data.
                bool proponenteDemonstraRespaldo = ProponenteDemonstraRespaldoPatrimonial();
                _document.InsertParagraph("RECOMENDO").Bold();
                _document.InsertParagraph("De acordo com os dados abaixo:").Bold();
                _document.InsertParagraph();
                _document.InsertParagraph("1.1 - Situação cadastral: ")
                    .Bold()
                    .Append("Os cadastros dos envolvidos encontram-se renovados conforme exigência do item \"6.2.1 - validade da documentação\" do Manual de Políticas de Crédito Belterel. Maiores informações sobre renovação cadastral constam na CO241512.BCS.")
                    .SpacingAfter(SpacingAfter)
                    .Alignment = Alignment.both;
                _document.InsertParagraph("1.2 - Situação patrimonial: ")
                    .Bold()
                    .Append("Referente ao proponente se somarmos seu endividamento atual no SCR mais o valor proposto, " + (proponenteDemonstraRespaldo ? "demonstra" : "não demonstra") + " respaldo patrimonial perante o endividamento do associado.")
                    .SpacingAfter(SpacingAfter)
                    .Alignment = Alignment.both;
                // Section 1.3 appears only when the proposal has at least one guarantor, and its
                // wording follows the verifier's flag.
                if (_proposta.Avalistas.Any())
                {
                    _document.InsertParagraph("1.3 - Situação Patrimonial: ")
                        .Bold()
                        .Append("Referente ao avalista se somarmos seu endividamento atual no SCR juntamente com o comprometimento como avalista mais o valor proposta, " + (_avalistaDemonstraRespaldoPatrimonial ? "demonstra" : "não demonstra") + " respaldo patrimonial perante o endividamento do associado.")
                    .SpacingAfter(SpacingAfter)
                    .Alignment = Alignment.both;
                }
                // Each call appends to the document, so this call order is the section order in
                // the output.
                AnaliseDasDemonstracoesContabeis();
                AnaliseDeMercado();
                HistoricoNaCooperativa();
                ParecerFinal();
                Rodape();
                // Save must run before ToArray, otherwise the stream would hold no document
                // content.
                _document.Save();
                return stream.ToArray();
            }
        }

        private void AnaliseDasDemonstracoesContabeis()
        {
            // The person type comes from the document type: CPF gives Física, any other value
            // gives Jurídica. The capacity sentence is fixed and does not depend on the verifier
            // results.
            _document.InsertParagraph("2 - Análise das demonstrações contábeis/simulação de capacidade: ")
                .Bold()
                .Append("Conforme planilha para análise financeira do associado Pessoa " + (_proposta.Associado.TipoDocumento == Gerais.Enums.TipoDeDocumento.Cpf ? "Física" : "Jurídica") + ", o proponente apresenta capacidade de pagamento suficiente para contratação do valor proposto.")
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
            TabelaDeCapacidadeDePagamento();
        }

        private void TabelaDeCapacidadeDePagamento()
        {
            if (_proposta.CapacidadeDePagamento == null)
                return;
            // One title row per group plus one row per line. For example, groups with 3 and 2
            // lines give 2 + 5 = 7 rows. Zero rows means no table is inserted.
            var linhas = _resultadosDaCapacidadeDePagamento.Keys.Count + _resultadosDaCapacidadeDePagamento.SelectMany(q => q.Value).Count();
            if (linhas == 0)
                return;
            // Label column 300 and value column 200, applied with SetWidths.
            var columnWidths = new float[] { 300f, 200f };
            Table table = _document.InsertTable(linhas, columnWidths.Length);
            table.Design = TableDesign.TableGrid;
            table.AutoFit = AutoFit.Window;
            table.SetWidths(columnWidths, true);
            int rowIndex = 0;
            foreach (var resultado in _resultadosDaCapacidadeDePagamento)
            {
                table.Rows[rowIndex].Cells[0].Paragraphs[0]
                    .Append(resultado.Key)
                    .Bold()
                    .Alignment = Alignment.center;
                // The title row spans both columns.
                table.Rows[rowIndex].MergeCells(0, 1);
                rowIndex++;
                foreach (var linha in resultado.Value)
                {
                    // Whole-number lines get no decimals and the others get two, in the current
                    // culture. For example, 12.5 with Porcentagem set and Inteiro clear becomes
                    // "12.50%" under en-US.
                    string format = linha.Inteiro ? "n0" : "n2";
                    string valor = linha.Valor.ToString(format);
                    if (linha.Porcentagem)
                        valor += "%";
                    table.Rows[rowIndex].Cells[0].Paragraphs[0]
                        .Append(linha.Texto);
                    table.Rows[rowIndex].Cells[1].Paragraphs[0]
                        .Append(valor)
                        .Alignment = Alignment.right;
                    rowIndex++;
                }
            }
            // Empty paragraph separating the table from the next section.
            _document.InsertParagraph();
        }

        private void AnaliseDeMercado()
        {
            // Fixed text; no SERASA or BACEN data from the proposal is read here.
            _document.InsertParagraph("3 - Análise de mercado: ")
                .Bold()
                .Append("Não foram identificados registros de restritivos SERASA e o risco BACEN é equilibrado, não apresentando ocorrências de valores vencidos ou em prejuízo além de que os montantes informados são compatíveis à situação sócio/econômica do associado.")
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
        }

        private void HistoricoNaCooperativa()
        {
            // Economic-group membership is looked up by the associate's checking account, and the
            // first match is used.
            var grupoEconomico = _context.GruposEconomicosAssociado
                .FirstOrDefault(q => q.ContaCorrente == _proposta.Associado.ContaCorrente);
            bool participa = grupoEconomico != null;
            // Builds the tail of the "Associado..." sentence from whichever parts exist. A member
            // since March 2015 with risk "B" and a current-world record gives "Associado desde
            // 03/2015, B. Atualmente tem cheque especial ... e cota capital de ...". With none of
            // them the text is just "Associado.".
            var s = new System.Text.StringBuilder();
            if (_associadoMundoAtual?.AssociadoDesde != null)
            {
                s.Append($" desde {_associadoMundoAtual.AssociadoDesde.Value:MM/yyyy}");
            }
            if (!string.IsNullOrWhiteSpace(_proposta.Risco))
            {
                s.Append($", {_proposta.Risco}");
            }
            if (_associadoMundoAtual != null)
            {
                // Amounts use the c2 currency format of the current culture.
                s.Append($". Atualmente tem cheque especial no valor de {_associadoMundoAtual.LimiteCheque:c2}");
                s.Append($" e cota capital de {_associadoMundoAtual.CapitalSocial:c2}");
            }
            _document.InsertParagraph("4 - Histórico na cooperativa: ")
                .Bold()
                .Append($"Associado{s}.")
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
            // With a group, its code and name follow the sentence; without one, nothing is added.
            _document.InsertParagraph("4.1 - Considerações sobre conglomerado: ")
                .Bold()
                .Append("Associado tomador " + (participa ? "participa" : "não participa") + " de grupo econômico, conforme informações cadastrais. " + (grupoEconomico != null ? $"Código {grupoEconomico.GrupoEconomico.Numero} - {grupoEconomico.GrupoEconomico.Nome}" : string.Empty))
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
            // Sections 4.2 and 4.3 are fixed text and read no data.
            _document.InsertParagraph("4.2 - Cheques devolvidos e/ou sustados em 180 dias: ")
                .Bold()
                .Append("Envolvidos não apresentam quantidade superior a seis cheques devolvidos (alínea 12).")
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
            _document.InsertParagraph("4.3 - Concentração de crédito: ")
                .Bold()
                .Append("Valor da exposição total do associado somado aos valores solicitados não impactam entre os 10 maiores devedores da cooperativa, bem como não é representativo em relação ao PR da cooperativa.")
                .SpacingAfter(SpacingAfter)
                .Alignment = Alignment.both;
        }

        private void ParecerFinal()
        {
            // Heading is underlined, without the bold used for the numbered sections.
            _document.InsertParagraph("PARECER FINAL:")
                .UnderlineStyle(UnderlineStyle.singleLine)
                .SpacingAfter(SpacingAfter);
            // Requires AnaliseSureg on the proposal; this line and the guarantees paragraph both
            // read from it.
            _document.InsertParagraph("Crédito para " + _proposta.AnaliseSureg.ObjetoFinanciado)
                .SpacingAfter(SpacingAfter);
            _document.InsertParagraph("A linha de crédito pleiteada é compatível à atividade econômica evidenciada no cadastro do associado, aliado aos esclarecimentos da área operacional.")
                .SpacingAfter(SpacingAfter);
            _document.InsertParagraph("O proponente possui estrutura cadastral condizente ao pleito, bem como geração de caixa/receitas em conformidade com sua atividade econômica.")
                .SpacingAfter(SpacingAfter);
            // The offered-guarantees text is printed as entered, and only when it is not blank.
            if (!string.IsNullOrWhiteSpace(_proposta.AnaliseSureg.GarantiasOferecidas))
            {
                _document.InsertParagraph(_proposta.AnaliseSureg.GarantiasOferecidas)
                    .SpacingAfter(SpacingAfter);
            }
            _document.InsertParagraph("Cabe lembrar que a aprovação do pleito, não garante disponibilidade de recursos para a liberação da operação. Isso ainda será confirmado pela área de crédito rural, quando disponibilizado rateio pelo Banbelterel.")
                .SpacingAfter(SpacingAfter);
            // Closes with the proposal id, e.g. "** OPERAÇÃO VINCULADA COM A PROPOSTA 123**".
            _document.InsertParagraph($"** OPERAÇÃO VINCULADA COM A PROPOSTA {_proposta.Id}**")
                .SpacingAfter(SpacingAfter);
        }

        private void Rodape()
        {
            // AddFooters creates the footer slots. The text goes into Odd, the default footer in
            // DocX.
            _document.AddFooters();
            _document.Footers.Odd.InsertParagraph("Classificação da informação: Uso interno")
                .Alignment = Alignment.center;
        }

        /// <summary>
        /// Debt is the sum of active proposals where the associate is proponent, active proposals
        /// where they are guarantor, and BacenCusteio. The check passes when that sum is at most
        /// 100% of PatrimonioDoProponente. For example, 300,000 + 100,000 + 50,000 = 450,000
        /// against 500,000 gives 90, which returns true.
        /// </summary>
        private bool ProponenteDemonstraRespaldoPatrimonial()
        {
            // Only statuses in the Ativas group count; the current proposal itself counts if its
            // status is among them.
            var statuses = StatusDaPropostaAgrupado.Ativas;
            // A missing associate yields 0 for both debt sums.
            decimal endividamentoProponente = _proposta.Associado?.Propostas
                .Where(q => statuses.Contains(q.Status))
                .Sum(q => q.Valor) ?? 0;
            // Goes through each guarantor entry of the associate to the proposal it guarantees.
            decimal endividamentoAvalistas = _proposta.Associado?.Avalistas
                .Select(q => q.Proposta)
                .Where(q => statuses.Contains(q.Status))
                .Sum(q => q.Valor) ?? 0;
            decimal endividamentoTotal = endividamentoProponente + endividamentoAvalistas + (_proposta.CapacidadeDePagamento?.BacenCusteio ?? 0);
            decimal endividamentoPercentual = endividamentoTotal;
            var patrimonioDoProponente = _proposta.CapacidadeDePagamento?.PatrimonioDoProponente ?? 0;
            // With no positive patrimony there is no division, and the raw total in currency units
            // is compared with 100. Any total above 100 therefore fails.
            if (patrimonioDoProponente > 0)
            {
                endividamentoPercentual = endividamentoTotal * 100 / patrimonioDoProponente;
            }
            return endividamentoPercentual <= 100;
        }
    }
}
