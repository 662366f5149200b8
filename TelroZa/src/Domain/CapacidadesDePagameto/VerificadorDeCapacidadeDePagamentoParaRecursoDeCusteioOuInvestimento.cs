/*
 * Checks payment capacity for custeio or investment resources using the base's cash figures and
 * net-worth flags, and builds the result tables. ValidarPreenchimento adds a headline and itemized
 * errors depending on which cash calculation has no limit. It then applies the net-worth rule to
 * the proponent or the guarantors. ObterResultadosPrincipais always shows the capacity table and
 * adds the custeio table only for investment.
 */
using System.Collections.Generic;
using System.Linq;
using DraleVel.Enumeradores;
using TelroZa.Context;
using TelroZa.Helpers;
using DraleVel.Domain.CapacidadesDePagamento;

namespace TelroZa.Domain.CapacidadesDePagameto
{
    public class VerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento : VerificadorDeCapacidadeDePagamentoBase
    {
        protected override void ValidarPreenchimento()
        {
            // For investment, each combination of missing limits gets exactly one headline: both
            // missing, only custeio missing, or only investment missing. The itemized list then
            // names each missing one.
            if (TipoDeRecurso == TipoDeRecurso.Investimento)
            {
                var bacenMaisValorPropostoMaiorQueCustoDeProducao = !CaixaDeCusteio.TemLimite;
                var investimentoNaoTemLimite = !CaixaDeInvestimento.TemLimite;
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
            else if (!CaixaDeInvestimento.TemLimite)
            {
                AdicionarErro("O resultado das sobras é menor que o valor da parcela");
            }

            // The net-worth rule applies unless every guarantee type allows any net worth. The Any
            // check is needed because All is true on an empty list, so a proposal with no
            // guarantees is still checked.
            if (!CapacidadeDePagamento.Proposta.Garantias.All(q => q.TipoGarantia.PermitirQualquerPortePatrimonialNaCapag) ||
                !CapacidadeDePagamento.Proposta.Garantias.Any())

            {
                // Without guarantors the proponent's own real-estate net worth is checked; with
                // guarantors, at least one of them must qualify. A justification waives either
                // rule.
                if (!TemAvalistas && !AssociadoTemPortePatrimonial && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
                {
                    AdicionarErro("O patrimônio em imóveis do proponente deve ser o dobro do valor proposto + BACEN");
                }
                if (TemAvalistas && !AvalistasTemPortePatrimonial && string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial))
                {
                    AdicionarErro("O patrimônio em imóveis de pelo menos um dos avais deve ser o dobro: (valor proposto + BACEN)");
                }
            }
        }

        protected override Dictionary<string, Dictionary<string, string>> ObterResultadosPrincipais()
        {
            var resultados = new Dictionary<string, Dictionary<string, string>>
            {
                {
                    "Cálculo da capacidade de pagamento", new Dictionary<string, string>
                    {
                        { "(=) RBA Agropecuária", CaixaDeInvestimento.RendaBrutaAgropecuaria.ToAccountingString() },
                        { "(-) Custo de Produção", CaixaDeInvestimento.CustoDeProducao.ToAccountingString() },
                        { "(-) Dívidas SCR exceto Custeio", CaixaDeInvestimento.DividaScrExcetoCusteio.ToAccountingString() },
                        { "(-) Propostas tomadas", CaixaDeInvestimento.PropostasTomadas.ToAccountingString() },
                        { "(=) Receita Líquida Anual", CaixaDeInvestimento.ReceitaLiquidaAnual.ToAccountingString() },
                        { "(-) Despesas", CaixaDeInvestimento.Despesas.ToAccountingString() },
                        { "(=) Sobras no Período", CaixaDeInvestimento.SobrasNoPeriodo.ToAccountingString() },
                        { "(=) Limite Financiável", CaixaDeInvestimento.LimiteFinanciavel.ToAccountingString() },
                        { "Valor da operação + juros previstos", ValorDaOperacaoComJuros.ToAccountingString() },
                        { "Valor da parcela", ValorDaParcela.ToAccountingString() }
                    }
                }
            };
            // Only investment gets the custeio table. Its labels repeat some of the first table's
            // keys, which works because each table is a separate inner dictionary.
            if (TipoDeRecurso == TipoDeRecurso.Investimento)
            {
                resultados.Add("Custeio", new Dictionary<string, string>
                {
                    { "(-) Custo de Produção", CaixaDeCusteio.CustoDeProducao.ToAccountingString() },
                    { "(-) Custeio", CaixaDeCusteio.Custeio.ToAccountingString() },
                    { "(-) Propostas tomadas", CaixaDeCusteio.PropostasTomadas.ToAccountingString() },
                    { "(=) Limite Financiável", CaixaDeCusteio.LimiteFinanciavel.ToAccountingString() },
                    { "Valor da operação + juros previstos", ValorDaOperacaoComJuros.ToAccountingString() }
                });
            }
            return resultados;
        }
    }
}
