/*
 * Checks payment capacity for custeio and investment proposals using the two cash tables filled by
 * the base class, with no figures computed here. ValidarPreenchimento turns the TemLimite flags
 * into a heading error plus detail lines for custeio, or a single parcel error otherwise. It then
 * checks patrimony unless every guarantee type waives it. ObterResultadosPrincipais lays out the
 * investment table and, for custeio only, a second custeio table.
 */
using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.CapacidadesDePagamento.Models;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    internal sealed class VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento :
        VerificadorDeCapacidadeDePagamentoBase,
        IVerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento
    {
        public VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento(IParceiroRuralContext context) : base(context)
        {
        }

        protected override void ValidarPreenchimento()
        {
            // Custeio must pass both tables; any other resource type is judged on the investment
            // table alone.
            if (TipoDeRecurso == TipoDeRecurso.Custeio)
            {
                var bacenMaisValorPropostoMaiorQueCustoDeProducao = !CaixaDeCusteio.TemLimite;
                var investimentoNaoTemLimite = !CaixaDeInvestimento.TemLimite;

                // The three headings are mutually exclusive (both tables fail, only custeio fails,
                // or only investment fails), so at most one heading is added.
                if (bacenMaisValorPropostoMaiorQueCustoDeProducao && investimentoNaoTemLimite)
                {
                    AdicionarErro("Com base nas informações inseridas o cálculo NÃO apresentou limite financiável e capacidade de pagamento:");
                }

                if (bacenMaisValorPropostoMaiorQueCustoDeProducao && !investimentoNaoTemLimite)
                {
                    AdicionarErro("Com base nas informações inseridas o cálculo NÃO apresentou limite de financiamento:");
                }

                if (investimentoNaoTemLimite && !bacenMaisValorPropostoMaiorQueCustoDeProducao)
                {
                    AdicionarErro("Com base nas informações inseridas o cálculo NÃO apresentou capacidade de pagamento:");
                }

                // Detail lines follow the heading whenever either table fails, one line per
                // failing table.
                if (bacenMaisValorPropostoMaiorQueCustoDeProducao || investimentoNaoTemLimite)
                {
                    AdicionarListaDeErros(erros =>
                    {
                        if (bacenMaisValorPropostoMaiorQueCustoDeProducao)
                        {
                            erros.Add("A soma do Bacen custeio até 360 dias + valor proposto é maior que o custo de produção");
                        }

                        if (investimentoNaoTemLimite)
                        {
                            erros.Add("As Receitas - as Despesas não apresentou saldo positivo");
                        }
                    });
                }
            }
            else
            {
                // Outside custeio, a failed investment table is reported as sobras below the
                // parcel value rather than through the heading and detail list.
                if (!CaixaDeInvestimento.TemLimite)
                {
                    AdicionarErro("O resultado das sobras é menor que o valor da parcela");
                }
            }

            // All returns true on an empty list, so the Any check keeps patrimony required when
            // the proposal has no guarantees. The check is skipped only when guarantees exist and
            // every type sets PermitirQualquerPortePatrimonialNaCapag.
            if (CapacidadeDePagamento.Proposta.Garantias.All(q => q.TipoDeGarantia.PermitirQualquerPortePatrimonialNaCapag) == false || CapacidadeDePagamento.Proposta.Garantias.Any() == false)
            {
                // Without avalistas, the proponent's own patrimony is judged; a non-blank
                // justification suppresses this error and the next one.
                if (TemAvalistas == false && AssociadoTemPortePatrimonial == false && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
                {
                    AdicionarErro("O patrimônio em imóveis do proponente deve ser o dobro do valor proposto + BACEN");
                }

                // With avalistas, only their patrimony is judged, so at most one of these two
                // errors is added.
                if (TemAvalistas && AvalistasTemPortePatrimonial == false && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
                {
                    AdicionarErro("O patrimônio em imóveis de pelo menos um dos avais deve ser o dobro: (valor proposto + BACEN)");
                }
            }
        }

        protected override Dictionary<string, Linha[]> ObterResultadosPrincipais()
        {
            var resultadosPrincipais = new Dictionary<string, Linha[]>();

            // These rows come from the investment table even for custeio; ValorDaOperacaoComJuros
            // and ValorDaParcela come from the base class.
            resultadosPrincipais[$"Cálculo da capacidade de pagamento"] = new[]
            {
                new Linha
                {
                    Texto = $"(=) RBA Agropecuária",
                    Valor = CaixaDeInvestimento.RendaBrutaAgropecuaria
                },
                new Linha
                {
                    Texto = $"(-) Custo de Produção",
                    Valor = CaixaDeInvestimento.CustoDeProducao
                },
                new Linha
                {
                    Texto = $"(-) Dívidas SCR exceto Custeio",
                    Valor = CaixaDeInvestimento.DividaScrExcetoCusteio
                },
                new Linha
                {
                    Texto = $"(-) Propostas tomadas",
                    Valor = CaixaDeInvestimento.PropostasTomadas
                },
                new Linha
                {
                    Texto = $"(=) Receita Líquida Anual",
                    Valor = CaixaDeInvestimento.ReceitaLiquidaAnual
                },
                new Linha
                {
                    Texto = $"(-) Despesas",
                    Valor = CaixaDeInvestimento.Despesas
                },
                new Linha
                {
                    Texto = $"(=) Sobras no Período",
                    Valor = CaixaDeInvestimento.SobrasNoPeriodo
                },
                new Linha
                {
                    Texto = $"(=) Limite Financiável",
                    Valor = CaixaDeInvestimento.LimiteFinanciavel
                },
                new Linha
                {
                    Texto = $"Valor da operação + juros previstos",
                    Valor = ValorDaOperacaoComJuros
                },
                new Linha
                {
                    Texto = $"Valor da parcela",
                    Valor = ValorDaParcela
                }
            };

            // Custeio adds a second table whose limit belongs to the same cash table as the
            // custeio TemLimite check.
            if (TipoDeRecurso == TipoDeRecurso.Custeio)
            {
                resultadosPrincipais[$"Custeio"] = new[]
                {
                    new Linha {Texto = $"(-) Custo de Produção", Valor = CaixaDeCusteio.CustoDeProducao},
                    new Linha {Texto = $"(-) Custeio", Valor = CaixaDeCusteio.Custeio},
                    new Linha {Texto = $"(-) Propostas tomadas", Valor = CaixaDeCusteio.PropostasTomadas},
                    new Linha {Texto = $"(=) Limite Financiável", Valor = CaixaDeCusteio.LimiteFinanciavel},
                    new Linha {Texto = $"Valor da operação + juros previstos", Valor = ValorDaOperacaoComJuros}
                };
            }

            return resultadosPrincipais;
        }
    }
}
