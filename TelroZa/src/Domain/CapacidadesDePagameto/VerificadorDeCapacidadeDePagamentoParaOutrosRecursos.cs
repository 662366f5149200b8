/*
 * Computes and checks payment capacity for the other-resources case from yearly revenue and SCR
 * BACEN debt, on top of the base verifier. Preencher fills the fields in one pass, each value
 * built from the ones before it. Payments are kept as negative numbers so they can be added
 * straight to revenue. ValidarPreenchimento and ObterResultadosPrincipais read the fields
 * Preencher left, adding errors from them and formatting them for display.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.GerenciamentoDeArquivo;
using DraleVel.CapacidadesDePagamento;
using DraleVel.Domain.CapacidadesDePagamento;
using DraleVel.Enumeradores;
using TelroZa.Components;
using TelroZa.Helpers;
using ParceiroRural.Domain.Helpers;
using TelroZa.Context;

namespace TelroZa.Domain.CapacidadesDePagameto
{
    public class VerificadorDeCapacidadeDePagamentoParaOutrosRecursos : VerificadorDeCapacidadeDePagamentoBase
    {
        private decimal _faturamentoAnual;
        private decimal _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual;
        private decimal _desembolsoComPleitoAnual;
        private decimal _despesasPrevistasComManutencaoDoEndividamentoAnual;
        private decimal _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual;
        private int _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual;
        private decimal _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual;
        /// <summary>
        /// True when the monthly days figure is under 10; false adds the days error during
        /// validation.
        /// </summary>
        private bool _temLimiteDeDias;
        private int _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal;


        protected override void Preencher()
        {
            // Base values such as CapacidadeDePagamento and Proposta are filled first, and the
            // sums below read them.
            base.Preencher();
            _faturamentoAnual = CapacidadeDePagamento.FaturamentoMedioMensal * 12m;
            // The order is needed: the cash generation sums the three payment values, and the days
            // and percentage read them together with the yearly revenue.
            _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual = CalcularDesembolsoComEndividamentoAtivoJuntoAoScrBacenAnual();
            _desembolsoComPleitoAnual = CalcularDesembolsoComPleitoAnual();
            _despesasPrevistasComManutencaoDoEndividamentoAnual = CalcularDespesasPrevistasComManutencaoDoEndividamentoAnual();
            _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual = CalcularGeracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual();
            _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual = CalcularDiasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual();
            _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual = CalcularEndividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual();
            // Integer division truncates. Example: monthly revenue 10,000 gives 120,000 a year;
            // BACEN -30,000, maintenance -10,800 and proposal -12,000 sum to -52,800. Days =
            // ceiling(52,800 / 120,000 × 360) = ceiling(158.4) = 159, and monthly = 159 / 12 = 13.
            // That fails the limit, since 13 is not under 10.
            _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal = _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual / 12;
            _temLimiteDeDias = _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal < 10;
        }


        protected override void ValidarPreenchimento()
        {
            var bacenMaisValorPropostoMaiorQueCustoDeProducao = CaixaDeCusteio.LimiteFinanciavel < 0;
            var receitasMenosDespesaNaoApresentouSaldoPositivo = CaixaDeInvestimento.LimiteFinanciavel < 0;
            // The two cash-limit checks only apply to Investimento; the days check and guarantor
            // check below run for every resource type.
            if (TipoDeRecurso == TipoDeRecurso.Investimento && (bacenMaisValorPropostoMaiorQueCustoDeProducao || receitasMenosDespesaNaoApresentouSaldoPositivo))
            {
                AdicionarErro("Com base nas informações inseridas o cálculo NÃO apresentou capacidade de pagamento:");
                AdicionarListaDeErros(erros =>
                {
                    if (bacenMaisValorPropostoMaiorQueCustoDeProducao)
                    {
                        erros.Add("A soma do Bacen custeio até 360 dias + valor proposto é maior que o custo de produção");
                    }
                    if (receitasMenosDespesaNaoApresentouSaldoPositivo)
                    {
                        erros.Add("As Receitas - as Despesas não apresentou saldo positivo");
                    }
                });
            }
            if (!_temLimiteDeDias)
            {
                AdicionarErro("Dias que compromete o faturamento mensal deve ser menor que 10");
            }
            // Checked only when there are guarantors; a written justification waives the guarantor
            // net-worth rule.
            if (TemAvalistas && !AvalistasTemPortePatrimonial && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
            {
                AdicionarErro("O patrimônio de pelo menos um dos avais deve ser maior que o valor proposto");
            }
        }

        protected override Dictionary<string, Dictionary<string, string>> ObterResultadosPrincipais()
        {
            // The days row shows the truncated monthly value, and the "p" format multiplies the
            // percentage by 100, so 0.44 shows as 44% in the current culture's layout.
            return new Dictionary<string, Dictionary<string, string>>
            {
                {
                    "Situação financeira", new Dictionary<string, string>
                    {
                        { "Faturamento anual", _faturamentoAnual.ToAccountingString() },
                        { "(-) Desembolso com endividamento ativo junto ao SCR BACEN (01 ano)", _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual.ToAccountingString() },
                        { "(-) Desembolso com o pleito", _desembolsoComPleitoAnual.ToAccountingString() },
                        { "(-) Despesas previstas com manutenção do endividamento ( ≅ juros)", _despesasPrevistasComManutencaoDoEndividamentoAnual.ToAccountingString() },
                        { "(=) Geração de caixa deduzido dos pagamentos com empréstimos", _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual.ToAccountingString() },
                        {
                            "Dias que o atual endividamento + o proposto compromete do faturamento (Mensal)",
                            _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal.ToString()
                        },
                        {
                            "Endividamento atual + proposto compromete % Faturamento",
                            _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual.ToString("p")
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The payments are negative, so the ratio is multiplied by -1 to give a positive share:
        /// 52,800 of 120,000 gives 0.44.
        /// </summary>
        private decimal CalcularEndividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual()
        {
            // Zero revenue yields 0 instead of dividing by zero.
            if (_faturamentoAnual == 0)
            {
                return 0;
            }
            return ((_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) / _faturamentoAnual) * -1;
        }

        private int CalcularDiasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual()
        {
            // With no revenue, any debt yields int.MaxValue days, whose monthly value still fails
            // the 10-day check; no debt gives 0.
            if (_faturamentoAnual == 0)
            {
                return (_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) == 0 ? 0 : int.MaxValue;
            }
            // Uses a 360-day year, and the ceiling rounds any part of a day up before the cast to
            // int.
            return (int)Math.Ceiling(((_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) / _faturamentoAnual) * 360 * -1);
        }


        private decimal CalcularDesembolsoComPleitoAnual()
        {
            // The compound-interest total for the proposed amount is negated and spread over
            // Proposta.Periodo.
            return NumericHelper.SafeDivision(CalculosHelper.CalcularJurosComposto(CapacidadeDePagamento.Proposta.Valor, Proposta.Periodo, Proposta.Juros) * -1,
                Proposta.Periodo);
        }


        private decimal CalcularDespesasPrevistasComManutencaoDoEndividamentoAnual()
        {
            var valorADeduzir = DraleVel.Domain.CapacidadesDePagamento.CapacidadeDePagamentoHelper.ValorADesconsiderarDoBacen(CapacidadeDePagamento);
            // When the amount to disregard exceeds the whole BACEN total, no maintenance cost is
            // counted; an equal amount also comes out as 0 through the formula.
            if (valorADeduzir > CapacidadeDePagamento.BacenTotal)
            {
                return 0;
            }
            // Applies 1.8% a month for 12 months (21.6%) to the BACEN debt left after the
            // deduction, as a negative value. For example, BacenTotal 50,000 with 10,000 deducted
            // gives -40,000 × 0.216 = -8,640.
            return ((CapacidadeDePagamento.BacenTotal * -1) + valorADeduzir) * 0.018m * 12;
        }

        private decimal CalcularGeracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual()
        {
            // Revenue plus the three negative payment values, so the example figures give 120,000
            // - 52,800 = 67,200.
            return (_faturamentoAnual
                    + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual
                    + _desembolsoComPleitoAnual
                    + _despesasPrevistasComManutencaoDoEndividamentoAnual);
        }

        private decimal CalcularDesembolsoComEndividamentoAtivoJuntoAoScrBacenAnual()
        {
            // Only BACEN debt due within 360 days counts, negated: a total of 50,000 with 20,000
            // beyond 360 days gives -30,000.
            return ((CapacidadeDePagamento.BacenTotal - CapacidadeDePagamento.BacenAcimaDe360Dias) * -1);
        }
    }
}
