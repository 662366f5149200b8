/*
 * Judges payment capacity from yearly income against current SCR debt, the requested loan and
 * estimated interest. Preencher first lets the base class fill its state. It then derives yearly
 * figures in a fixed order and caches them in fields that ValidarPreenchimento and
 * ObterResultadosPrincipais read later. Outflows are stored as negative numbers, so generated cash
 * is a plain sum and the ratio formulas flip the sign back to positive. The base class's cash
 * tables still drive the custeio errors.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.CapacidadesDePagamento.Models;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    internal sealed class VerificadorDeCapacidadeDePagamentoParaOutrosRecursos :
        VerificadorDeCapacidadeDePagamentoBase,
        IVerificadorDeCapacidadeDePagamentoParaOutrosRecursos
    {
        /// <summary>
        /// Yearly figures cached by Preencher; each Calcular method reads the ones assigned before
        /// it, so the assignment order in Preencher must be kept.
        /// </summary>
        private decimal _faturamentoAnual;
        private decimal _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual;
        private decimal _desembolsoComPleitoAnual;
        private decimal _despesasPrevistasComManutencaoDoEndividamentoAnual;
        private decimal _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual;
        private int _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual;
        private decimal _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual;
        /// <summary>
        /// True only when the monthly day count is below 10.
        /// </summary>
        private bool _temLimiteDeDias;
        private int _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal;

        public VerificadorDeCapacidadeDePagamentoParaOutrosRecursos(IParceiroRuralContext context) : base(context)
        {
        }

        protected override void Preencher()
        {
            // Must run first, because the calculations below read CapacidadeDePagamento and
            // Proposta, which this class never sets itself.
            base.Preencher();
            _faturamentoAnual = CapacidadeDePagamento.FaturamentoMedioMensal * 12m;
            _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual = CalcularDesembolsoComEndividamentoAtivoJuntoAoScrBacenAnual();
            _desembolsoComPleitoAnual = CalcularDesembolsoComPleitoAnual();
            _despesasPrevistasComManutencaoDoEndividamentoAnual = CalcularDespesasPrevistasComManutencaoDoEndividamentoAnual();
            _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual = CalcularGeracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual();
            _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual = CalcularDiasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual();
            _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual = CalcularEndividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual();
            // Integer division truncates: 119 yearly days give 9 and pass the limit, while 120
            // give 10 and fail it.
            _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal = _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual / 12;
            _temLimiteDeDias = _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal < 10;
        }

        protected override void ValidarPreenchimento()
        {
            // Only a strictly negative limit fails here; a limit of exactly 0 passes.
            var bacenMaisValorPropostoMaiorQueCustoDeProducao = CaixaDeCusteio.LimiteFinanciavel < 0;
            var receitasMenosDespesaNaoApresentouSaldoPositivo = CaixaDeInvestimento.LimiteFinanciavel < 0;

            // The cash-table errors apply only to custeio; other resource types are judged on the
            // day limit and the avalistas alone.
            if (TipoDeRecurso == TipoDeRecurso.Custeio && (bacenMaisValorPropostoMaiorQueCustoDeProducao || receitasMenosDespesaNaoApresentouSaldoPositivo))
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

            // Applies to every resource type, including the int.MaxValue result produced when
            // there is debt but no income.
            if (_temLimiteDeDias == false)
            {
                AdicionarErro("Dias que compromete o faturamento mensal deve ser menor que 10");
            }

            // Only avalistas are checked here, so a proposal without avalistas gets no patrimony
            // error from this class, and a non-blank justification skips the check.
            if (TemAvalistas && AvalistasTemPortePatrimonial == false && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
            {
                AdicionarErro("O patrimônio de pelo menos um dos avais deve ser maior que o valor proposto");
            }
        }

        protected override Dictionary<string, Linha[]> ObterResultadosPrincipais()
        {
            var resultadosPrincipais = new Dictionary<string, Linha[]>();

            // Outflow rows show the stored negative values. The percentage row holds a fraction
            // such as 0.44, and the day row is the truncated monthly count.
            resultadosPrincipais[$"Situação financeira"] = new[]
            {
                new Linha
                {
                    Texto = $"Faturamento anual",
                    Valor = _faturamentoAnual
                },
                new Linha
                {
                    Texto = $"(-) Desembolso com endividamento ativo junto ao SCR BACEN (01 ano)",
                    Valor = _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual
                },
                new Linha
                {
                    Texto = $"(-) Desembolso com o pleito",
                    Valor = _desembolsoComPleitoAnual
                },
                new Linha
                {
                    Texto = $"(-) Despesas previstas com manutenção do endividamento ( ≅ juros)",
                    Valor = _despesasPrevistasComManutencaoDoEndividamentoAnual
                },
                new Linha
                {
                    Texto = $"(=) Geração de caixa deduzido dos pagamentos com empréstimos",
                    Valor = _geracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual
                },
                new Linha
                {
                    Texto = $"Dias que o atual endividamento + o proposto compromete do faturamento (Mensal)",
                    Valor = _diasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoMensal,
                    Inteiro = true
                },
                new Linha
                {
                    Texto = $"Endividamento atual + proposto compromete % Faturamento",
                    Valor = _endividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual,
                    Porcentagem = true
                },
            };

            return resultadosPrincipais;
        }

        private decimal CalcularEndividamentoAtualMaisPropostoComprometePorcentagemDoFaturamentoAnual()
        {
            // With no income there is nothing to compare against, so 0 is returned instead of
            // dividing by zero.
            if (_faturamentoAnual == 0)
            {
                return 0;
            }

            // Example: outflows of -30000, -12000 and -10800 sum to -52800; divided by 120000 that
            // is -0.44, which flips to 0.44.
            return ((_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) /
                 _faturamentoAnual) * -1;
        }

        private int CalcularDiasQueOAtualEndividamentoMaisOPropostoComprometeDoFaturamentoAnual()
        {
            if (_faturamentoAnual == 0)
            {
                // With zero income, no outflows means no commitment (0), while any outflow yields
                // int.MaxValue, which fails the day limit.
                return (_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) == 0 ? 0 : int.MaxValue;
            }

            // The same ratio is scaled to a 360-day year and rounded up: -52800 / 120000 * 360 =
            // -158.4, which flips to 158.4 and rounds up to 159; Preencher then turns 159 into 13
            // monthly days.
            return (int)Math.Ceiling(((_despesasPrevistasComManutencaoDoEndividamentoAnual + _desembolsoComPleitoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual) /
                                  _faturamentoAnual) * 360 * -1);
        }

        private decimal CalcularDesembolsoComPleitoAnual()
        {
            // Compound interest on the proposal value over Proposta.Periodo at Proposta.Juros is
            // negated as an outflow and divided by Periodo through NumericHelper.SafeDivision; for
            // example, 24000 over a Periodo of 2 gives -12000.
            return NumericHelper.SafeDivision(CalculosHelper.CalcularJurosComposto(CapacidadeDePagamento.Proposta.Valor, Proposta.Periodo,
                Proposta.Juros) * -1, Proposta.Periodo);
        }

        private decimal CalcularDespesasPrevistasComManutencaoDoEndividamentoAnual()
        {
            var valorADesconsiderarDoBacen = CapacidadeDePagamentoHelper.ValorADesconsiderarDoBacen(CapacidadeDePagamento);

            // When the excluded amount exceeds BacenTotal, no interest is estimated; equal amounts
            // fall through and also give 0.
            if (valorADesconsiderarDoBacen > CapacidadeDePagamento.BacenTotal)
            {
                return 0;
            }

            // The remaining Bacen is charged 1.8% a month for 12 months (0.216 in all): BacenTotal
            // 50000 with nothing excluded gives -50000 * 0.216 = -10800.
            return (CapacidadeDePagamento.BacenTotal * -1 + valorADesconsiderarDoBacen) * 0.018m * 12;
        }

        private decimal CalcularGeracaoDeCaixaDeduzidoDosPagamentosComEmprestimoAnual()
        {
            // A plain sum works because the outflows are already negative: 120000 - 30000 - 12000
            // - 10800 = 67200.
            return _faturamentoAnual + _desembolsoComEndividamentoAtivoJuntoAoScrBacenAnual + _desembolsoComPleitoAnual +
                   _despesasPrevistasComManutencaoDoEndividamentoAnual;
        }

        private decimal CalcularDesembolsoComEndividamentoAtivoJuntoAoScrBacenAnual()
        {
            // Bacen due within 360 days, negated: a BacenTotal of 50000 with 20000 beyond 360 days
            // gives -30000.
            return (CapacidadeDePagamento.BacenTotal - CapacidadeDePagamento.BacenAcimaDe360Dias) * -1;
        }
    }
}
