/*
 * Decides whether a loan proposal's payment capacity holds, using one CapacidadeDePagamento record
 * and the proposal, associate and guarantors reached from it. The caller runs Inicializar, then
 * Verificar, then reads Mensagens, Resultados and Logs. Verificar first checks the period and the
 * interest rate. Only when both pass does Preencher compute the operation value with interest, the
 * cost cash box, the investment cash box and the patrimonial coverage of the associate and
 * guarantors, after which the subclass's ValidarPreenchimento judges the filled values. Subclasses
 * read the protected properties set here; errors collect as HTML fragments and set TemErros.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using IronBug.Helpers;
using TelroZa.Context;
using Proposta = TelroZa.Context.Proposta;
using DraleVel.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Enumeradores;

namespace TelroZa.Domain.CapacidadesDePagameto
{
    public abstract class VerificadorDeCapacidadeDePagamentoBase
    {
        /// <summary>
        /// Created once per instance and queried only for guarantors with no linked associate, who
        /// are matched to associates and guarantor records by Documento.
        /// </summary>
        private readonly ParceiroRuralDataContext _context;
        /// <summary>
        /// Set from StatusDaPropostaAgrupado.Ativas by Inicializar; all three proposal predicates
        /// test membership in it.
        /// </summary>
        private StatusDaProposta[] _statuses;
        /// <summary>
        /// Captured once per run, so every cedula-expiry comparison in the same run uses the same
        /// instant.
        /// </summary>
        private DateTime _dataAtual;
        private List<string> _mensagens;

        /// <summary>
        /// Debt is doubled before it is compared with patrimony, so coverage passes only when
        /// patrimony is at least twice the debt. For example, with debt 150,000 the committed value
        /// is 300,000; patrimony 400,000 gives 75%, which passes.
        /// </summary>
        private const decimal PercentualDoRespaldoPatrimonial = 2;
        protected CapacidadeDePagamento CapacidadeDePagamento { get; private set; }
        protected Proposta Proposta { get; private set; }
        protected Caixa CaixaDeCusteio { get; private set; }
        protected Caixa CaixaDeInvestimento { get; private set; }
        protected TipoDeRecurso TipoDeRecurso { get; private set; }
        protected decimal ValorDaOperacaoComJuros { get; private set; }
        protected decimal ValorDaParcela { get; private set; }
        protected decimal Encargos { get; private set; }
        public bool AvalistasTemPortePatrimonial { get; private set; }
        /// <summary>
        /// Replaced with an empty list by Inicializar; Log adds to it only while Debug is true.
        /// </summary>
        public List<string> Logs { get; private set; }
        /// <summary>
        /// Inicializar does not reset this flag, so it can be set before or after Inicializar but
        /// must be set before Verificar for the trace to be collected.
        /// </summary>
        public bool Debug { get; set; }
        /// <summary>
        /// Filled once per guarantor by CalcularSeAvalistasTemPortePatrimonial and reset by
        /// Inicializar at the start of each run.
        /// </summary>
        public Dictionary<Avalista, decimal> PercentuaisDeComprometimento { get; set; } = new Dictionary<Avalista, decimal>();
        /// <summary>
        /// Also true whenever AvalistasTemPortePatrimonial is true, because
        /// PreencherPortePatrimonial ORs the two results.
        /// </summary>
        public bool AssociadoTemPortePatrimonial { get; private set; }
        /// <summary>
        /// Set during PreencherPortePatrimonial and not cleared by Inicializar; Resultados reads it
        /// to decide whether to add the guarantor section.
        /// </summary>
        public bool TemAvalistas { get; private set; }
        /// <summary>
        /// Becomes true only at the end of Preencher, so Resultados returns nothing after a run
        /// that stopped at the period or interest checks.
        /// </summary>
        public bool FoiPreenchido { get; private set; }
        public bool TemErros { get; private set; }

        protected VerificadorDeCapacidadeDePagamentoBase()
        {
            _context = new ParceiroRuralDataContext();
        }

        /// <summary>
        /// Resets the per-run state and must run before Verificar, because the validations, Log and
        /// AdicionarErro all use what it assigns. Calling it again lets one instance check another
        /// capacity record. Debug and TemAvalistas keep their earlier values.
        /// </summary>
        public void Inicializar(CapacidadeDePagamento capacidadeDePagamento)
        {
            CapacidadeDePagamento = capacidadeDePagamento;
            Proposta = capacidadeDePagamento.Proposta;
            _dataAtual = DateTime.Now;
            _statuses = StatusDaPropostaAgrupado.Ativas;
            _mensagens = new List<string>();
            Logs = new List<string>();
            PercentuaisDeComprometimento = new Dictionary<Avalista, decimal>();
            FoiPreenchido = false;
            TemErros = false;
        }

        /// <summary>
        /// Returns a copy, so callers cannot change the internal list; before Inicializar the list
        /// is null and this throws.
        /// </summary>
        public string[] Mensagens()
        {
            return _mensagens.ToArray();
        }

        /// <summary>
        /// Both basic checks always run, so a proposal missing both period and interest reports
        /// both messages. Preencher is skipped when either check fails because period and rate feed
        /// the compound-interest calculation. ValidarPreenchimento can still add errors, which
        /// turns the result false.
        /// </summary>
        public bool Verificar()
        {
            ValidarPeriodo();
            ValidarJuros();

            if (!TemErros)
            {
                Preencher();
                ValidarPreenchimento();
            }

            return !TemErros;
        }

        private void ValidarPeriodo()
        {
            // Zero and negative periods are both rejected.
            if (Proposta.Periodo <= 0)
            {
                AdicionarErro("Período não definido");
            }
        }

        private void ValidarJuros()
        {
            if (Proposta.Juros <= 0)
            {
                AdicionarErro("Juros não definido");
            }
        }

        /// <summary>
        /// Subclass hook that runs right after Preencher. It reads the filled protected values and
        /// reports problems through AdicionarErro or AdicionarListaDeErros, either of which makes
        /// Verificar return false.
        /// </summary>
        protected abstract void ValidarPreenchimento();

        /// <summary>
        /// Returns an empty dictionary when Preencher did not run. Otherwise it returns the
        /// subclass's sections plus, when the proposal has guarantors, one section of per-guarantor
        /// percentages.
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> Resultados()
        {
            var resultados = new Dictionary<string, Dictionary<string, string>>();

            if (FoiPreenchido)
            {
                resultados.AddRange(ObterResultadosPrincipais());

                if (TemAvalistas)
                {
                    resultados.Add("% comprometimento do patrimônio", ObterResultadosDeAvalistas());
                }
            }

            return resultados;
        }

        /// <summary>
        /// Maps each guarantor's name to its percentage formatted with two decimals plus "%", e.g.
        /// 75.5 becomes "75.50%". Dictionary.Add throws if two guarantors share a name.
        /// </summary>
        private Dictionary<string, string> ObterResultadosDeAvalistas()
        {
            var detalhamento = new Dictionary<string, string>();

            foreach (var percentuaisDeComprometimento in PercentuaisDeComprometimento)
            {
                detalhamento.Add(percentuaisDeComprometimento.Key.Nome, string.Format("{0:n2}%", percentuaisDeComprometimento.Value));
            }

            return detalhamento;
        }

        protected abstract Dictionary<string, Dictionary<string, string>> ObterResultadosPrincipais();

        /// <summary>
        /// The order matters: the investment box subtracts any negative cost-box limit, and both
        /// boxes use Encargos, which PreencherInformacoesIniciais sets. An override that calls base
        /// keeps this order and gets FoiPreenchido set.
        /// </summary>
        protected virtual void Preencher()
        {
            PreencherInformacoesIniciais();
            PreencherCaixaDeCusteio();
            PreencherCaixaDeInvestimento();
            PreencherPortePatrimonial();
            FoiPreenchido = true;
        }

        private void PreencherInformacoesIniciais()
        {
            // The stored integer resource type is cast to the enum that later selects the
            // investment-limit rule.
            TipoDeRecurso = (TipoDeRecurso)CapacidadeDePagamento.Proposta.TipoEmprestimo.TipoDeRecurso;
            decimal parcela;
            // The helper returns the total with compound interest and gives the installment
            // through the out parameter. The total is checked against the cost limit, and the
            // installment against the investment limit.
            ValorDaOperacaoComJuros = CalculosHelper.CalcularJurosComposto(
                CapacidadeDePagamento.ValorAFinanciar,
                Proposta.Periodo,
                Proposta.Juros,
                out parcela);
            ValorDaParcela = parcela;
            // A percentage, or 0 when the record says charges are not considered.
            Encargos = CapacidadeDePagamento.ConsiderarEncargos ? CapacidadeDePagamento.PorcentagemDeEncargos : 0;
            Log($"Preenchendo dados capacidade de pagamento da proposta #{CapacidadeDePagamento.IdProposta}");
            Log("Tipo de recurso: "+EnumHelper.DisplayName(TipoDeRecurso));
            Log($"Valor da operação com juros: {ValorDaOperacaoComJuros:n2}");
        }

        private void PreencherCaixaDeCusteio()
        {
            CaixaDeCusteio = new Caixa();
            // Encargos is applied as a percentage markup: production cost 100,000 with 10% charges
            // becomes 110,000.
            CaixaDeCusteio.CustoDeProducao = CapacidadeDePagamento.CustoDeProducao * ((Encargos / 100) + 1);
            CaixaDeCusteio.Custeio = CapacidadeDePagamento.BacenCusteio - CapacidadeDePagamento.ValorADesconsiderarDoLimiteDeCusteio;
            CaixaDeCusteio.PropostasTomadas = CalcularPropostasTomadasEmCusteio();
            // For example, cost 110,000, custeio 40,000 and other cost proposals 20,000 give a
            // limit of 50,000. An operation of 45,000 with interest then has limit, and one of
            // 55,000 does not. The limit can be negative.
            CaixaDeCusteio.LimiteFinanciavel = CaixaDeCusteio.CustoDeProducao - CaixaDeCusteio.Custeio - CaixaDeCusteio.PropostasTomadas;
            CaixaDeCusteio.TemLimite = ValorDaOperacaoComJuros <= CaixaDeCusteio.LimiteFinanciavel;
            Log("Caixa de custeio");
            Log($"Custo de produção: {CaixaDeCusteio.CustoDeProducao:n2}");
            Log($"Custeio: {CaixaDeCusteio.Custeio:n2}");
            Log($"Propostas tomadas: {CaixaDeCusteio.PropostasTomadas:n2}");
            Log($"Limite financiável (CaixaDeCusteio.CustoDeProducao - CaixaDeCusteio.Custeio - CaixaDeCusteio.PropostasTomadas): {CaixaDeCusteio.LimiteFinanciavel:n2}");
            Log($"Tem limite (ValorDaOperacaoComJuros <= CaixaDeCusteio.LimiteFinanciavel): {CaixaDeCusteio.TemLimite}");
        }

        private void PreencherCaixaDeInvestimento()
        {
            CaixaDeInvestimento = new Caixa();
            CaixaDeInvestimento.RendaBrutaAgropecuaria = CalcularRendaBrutaAgropecuaria();
            CaixaDeInvestimento.CustoDeProducao = CapacidadeDePagamento.CustoDeProducao * ((Encargos / 100) + 1);
            CaixaDeInvestimento.DividaScrExcetoCusteio = CalcularDividaScrExcetoCusteio();
            CaixaDeInvestimento.PropostasTomadas = CalcularPropostasTomadasEmInvestimento();
            // Other investment proposals enter only as their per-installment amount, taken from
            // CalcularPropostasTomadasEmInvestimento.
            CaixaDeInvestimento.ReceitaLiquidaAnual =
                CaixaDeInvestimento.RendaBrutaAgropecuaria
                - CaixaDeInvestimento.CustoDeProducao
                - CaixaDeInvestimento.PropostasTomadas;
            // Movements not flagged as revenue count as expenses, together with the lease value;
            // revenue movements go into the gross income instead.
            CaixaDeInvestimento.Despesas =
                CapacidadeDePagamento.Movimentacaos.Where(q => !q.Receita).Sum(q => q.Valor)
                + CapacidadeDePagamento.Arrendamento;
            // Math.Min carries only a shortfall from the cost box into the investment box. A cost
            // limit of -10,000 lowers the surplus by 10,000, while a positive cost limit adds
            // nothing.
            CaixaDeInvestimento.SobrasNoPeriodo =
                CaixaDeInvestimento.ReceitaLiquidaAnual
                - CaixaDeInvestimento.Despesas
                - CaixaDeInvestimento.DividaScrExcetoCusteio
                + Math.Min(CaixaDeCusteio.LimiteFinanciavel, 0);
            
            // A negative surplus is kept whole, while a positive one is cut to 70%, e.g. 100,000
            // becomes 70,000.
            CaixaDeInvestimento.LimiteFinanciavel = CaixaDeInvestimento.SobrasNoPeriodo < 0 ? CaixaDeInvestimento.SobrasNoPeriodo : CaixaDeInvestimento.SobrasNoPeriodo * (decimal) 0.7;
            Log("Caixa de investimento");
            Log($"Renda bruta agropecuária: {CaixaDeInvestimento.RendaBrutaAgropecuaria:n2}");
            Log($"Custo de produção: {CaixaDeInvestimento.CustoDeProducao:n2}");
            Log($"Dívidas SCR exceto custeio: {CaixaDeInvestimento.DividaScrExcetoCusteio:n2}");
            Log($"Receita líquida anual: {CaixaDeInvestimento.ReceitaLiquidaAnual:n2}");
            Log($"Despesas: {CaixaDeInvestimento.Despesas:n2}");
            Log($"Sobras no período (CaixaDeInvestimento.ReceitaLiquidaAnual - CaixaDeInvestimento.Despesas - CaixaDeInvestimento.DividaScrExcetoCusteio + Math.Min(CaixaDeCusteio.LimiteFinanciavel, 0)): {CaixaDeInvestimento.SobrasNoPeriodo:n2}");
            Log($"Propostas tomadas em investimento: {CaixaDeInvestimento.PropostasTomadas:n2}");
            Log($"Limite financiável: {CaixaDeInvestimento.LimiteFinanciavel:n2}");

            // For cost-type proposals the investment box only needs a non-negative limit. Other
            // types must fit the installment, not the total, inside the limit.
            if (TipoDeRecurso == TipoDeRecurso.Custeio)
            {
                CaixaDeInvestimento.TemLimite = CaixaDeInvestimento.LimiteFinanciavel >= 0;
                Log("Como tipo = CUSTEIO CaixaDeInvestimento.TemLimite = CaixaDeInvestimento.LimiteFinanciavel >= 0");
            }
            else
            {
                CaixaDeInvestimento.TemLimite = ValorDaParcela <= CaixaDeInvestimento.LimiteFinanciavel;
                Log("Como tipo != CUSTEIO CaixaDeInvestimento.TemLimite = ValorDaParcela <= CaixaDeInvestimento.LimiteFinanciavel");
            }
        }

        private void PreencherPortePatrimonial()
        {
            // Guarantors are evaluated first because the associate's result is ORed with theirs.
            // This call also sets TemAvalistas and fills PercentuaisDeComprometimento.
            AvalistasTemPortePatrimonial = CalcularSeAvalistasTemPortePatrimonial();
            AssociadoTemPortePatrimonial = CalcularSeAssociadoTemPortePatrimonial() || AvalistasTemPortePatrimonial;
            Log($"Avalista tem porte patrimonial: {AvalistasTemPortePatrimonial}");
            Log($"Associado tem porte patrimonial: {AssociadoTemPortePatrimonial}");
            Log($"Preencheu justificativa de porte patrimonial: {!string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial)}");
        }

        /// <summary>
        /// Sums the face value of the associate's other active cost proposals, leaving out the
        /// current proposal and any CPR-type loan.
        /// </summary>
        private decimal CalcularPropostasTomadasEmCusteio()
        {
            var propostasTomadas = CapacidadeDePagamento.Proposta.Associado.Propostas
                .Where(q => PredicateDePropostasAtivasParaAssociado(q)
                            && q.Id != CapacidadeDePagamento.IdProposta
                            && q.TipoEmprestimo.TipoDeRecurso == (int)TipoDeRecurso.Custeio
                && !q.TipoEmprestimo.CedulaDeProdutorRural)
                .Select(q => new
                {
                    Id = q.Id,
                    Valor = q.Valor
                })
                .ToList();

            var somaPropostasTomadas = propostasTomadas.Sum(q => q.Valor);
            var idsPropostas = propostasTomadas.Select(q => q.Id);
            Log($"Soma das propostas tomadas para custeio e/ou CPR: {somaPropostasTomadas:n2} nas propostas {string.Join(", ", idsPropostas)}");
            return somaPropostasTomadas;
        }

        /// <summary>
        /// Each other active investment proposal contributes its value divided by its installment
        /// count, and a null or zero count is treated as 1. For example, 120,000 over 12
        /// installments adds 10,000, and 30,000 with no count adds 30,000.
        /// </summary>
        private decimal CalcularPropostasTomadasEmInvestimento()
        {
            var propostasTomadas = CapacidadeDePagamento.Proposta.Associado.Propostas
                .Where(q => PredicateDePropostasAtivasParaAssociado(q)
                            && q.Id != CapacidadeDePagamento.IdProposta
                            && q.TipoEmprestimo.TipoDeRecurso == (int)TipoDeRecurso.Investimento
                            && !q.TipoEmprestimo.CedulaDeProdutorRural)
                .Select(q => new
                {
                    Id = q.Id,
                    Valor = q.Valor,
                    NumeroDeParcelasDaOperacao = (q.NumeroDeParcelasDaOperacao ?? 0) == 0 ? 1 : q.NumeroDeParcelasDaOperacao.Value,
                })
                .ToList();

            var somaPropostasTomadas = propostasTomadas.Sum(q => q.Valor / q.NumeroDeParcelasDaOperacao);
            var idsPropostas = propostasTomadas.Select(q => q.Id);
            Log($"Soma das propostas tomadas para custeio e/ou CPR: {somaPropostasTomadas:n2} nas propostas {string.Join(", ", idsPropostas)}");
            return somaPropostasTomadas;
        }

        /// <summary>
        /// Compares everything the associate owes or guarantees, doubled, with the declared
        /// proponent patrimony. The check passes at 100% or less.
        /// </summary>
        private bool CalcularSeAssociadoTemPortePatrimonial()
        {
            var associado = CapacidadeDePagamento.Proposta.Associado;
            Log("ASSOCIADO: " + associado.Nome);

            var propostasTomadas = associado.Propostas
                .Where(q => PredicateDePropostasAtivasParaAssociado(q)
                            && q.Id != CapacidadeDePagamento.IdProposta
                            && !q.TipoEmprestimo.CedulaDeProdutorRural)
                .ToList();

            // These are proposals where the associate appears as guarantor. They are filtered by
            // the same predicate but without excluding the current proposal or CPR loans, so an
            // unexpired CPR the associate guarantees still counts.
            var propostasOndeEhAvalista = associado.Avalistas.Select(q => q.Proposta)
                .Where(PredicateDePropostasAtivasParaAssociado)
                .ToList();

            var somaPropostasTomadas = propostasTomadas.Sum(q => q.Valor);
            var somaPropostasOndeEhAvalista = propostasOndeEhAvalista.Sum(q => q.Valor);
            // The current amount to finance is included, together with both external CPR amounts.
            var valorTomado = CapacidadeDePagamento.ValorAFinanciar + somaPropostasTomadas + somaPropostasOndeEhAvalista
                + CapacidadeDePagamento.ValorDaCprExternaAte360Dias + CapacidadeDePagamento.ValorDaCprExternaAcimaDe360Dias;
            var idPropostasTomadas = propostasTomadas.Select(q => q.Id);
            var idPropostasOndeEhAvalista = propostasOndeEhAvalista.Select(q => q.Id);
            Log($"Soma das propostas tomadas: {somaPropostasTomadas:n2} nas propostas {string.Join(", ", idPropostasTomadas)}");
            Log($"Soma das Propostas onde é avalista: {somaPropostasOndeEhAvalista:n2} nas propostas {string.Join(", ", idPropostasOndeEhAvalista)}");
            Log($"Tomado (Valor a financiar + Propostas tomadas + Propostas onde é avalista): {valorTomado:n2}");
            Log($"Bacen total: {CapacidadeDePagamento.BacenTotal:n2}");
            // For example, Bacen 100,000 plus taken 50,000 gives a committed value of 300,000;
            // patrimony 600,000 gives exactly 100%, which passes.
            var valorComprometido = (CapacidadeDePagamento.BacenTotal + valorTomado) * PercentualDoRespaldoPatrimonial;
            Log($"Comprometido (Bacen total + tomado) * {PercentualDoRespaldoPatrimonial}): {valorComprometido:n2}");
            Log($"Patrimônio do proponente: {CapacidadeDePagamento.PatrimonioDoProponente:n2}");
            // When patrimony is zero or negative, the raw committed amount stands in for the
            // percentage. The check then passes only if that amount is 100 or less.
            var valorComprometidoPercentual = valorComprometido;
            if (CapacidadeDePagamento.PatrimonioDoProponente > 0)
            {
                valorComprometidoPercentual = (valorComprometido * 100) / (CapacidadeDePagamento.PatrimonioDoProponente > 0 ? CapacidadeDePagamento.PatrimonioDoProponente : 1);
            }
            return valorComprometidoPercentual <= 100;
        }

        /// <summary>
        /// Computes a commitment percentage for each guarantor and records it. The result is true
        /// when at least one guarantor is at 100% or less.
        /// </summary>
        private bool CalcularSeAvalistasTemPortePatrimonial()
        {
            var avalistas = CapacidadeDePagamento.Proposta.Avalistas;
            // With no guarantors the method returns false at once and the percentages stay empty.
            TemAvalistas = avalistas.Any();
            if (!TemAvalistas)
                return false;

            Log("AVALISTAS");
            foreach (var avalista in avalistas)
            {
                Log("Avalista: " + avalista.Nome);
                Log("Avalista é associado: " + (avalista.Associado != null ? "Sim" : "Não"));
                var valorComprometido = 0m;
                var somaPropostas = 0m;
                var somaPropostasOndeTambemEhAvalista = 0m;
                IEnumerable<int> idsPropostas;
                IEnumerable<int> idsPropostasOndeTambemEhAvalista;
                // A guarantor linked to an associate is resolved through navigation properties;
                // otherwise the records are looked up in the database by Documento.
                if (avalista.Associado != null)
                {
                    // The guarantor's own proposals count only when their status is active.
                    // Proposals they guarantee use the expiry-aware predicate instead.
                    var propostas = avalista.Associado?.Propostas.Where(PredicateDePropostasAtivasParaAvalista).Select(q => new
                    {
                        Id = q.Id,
                        Valor = q.Valor,
                    }).ToList();
                    idsPropostas = propostas.Select(q => q.Id);
                    somaPropostas = propostas.Sum(q => q.Valor);
                    var propostasOndeEhAvalista = avalista.Associado?.Avalistas.Select(q => q.Proposta).Where(PredicateDePropostasNaoVencidasParaAvalista)
                        .Select(q => new
                        {
                            Id = q.Id,
                            Valor = q.Valor,
                        }).ToList();
                    idsPropostasOndeTambemEhAvalista = propostasOndeEhAvalista.Select(q => q.Id);
                    somaPropostasOndeTambemEhAvalista = propostasOndeEhAvalista.Sum(q => q.Valor);

                    if (somaPropostas > 0)
                    {
                        Log($"Soma das propostas que são desse avalista: {somaPropostas:n2} nas propostas {string.Join(", ", idsPropostas)}");
                    }
                    if (somaPropostasOndeTambemEhAvalista > 0)
                    {
                        Log($"Soma das propostas onde é avalista: {somaPropostasOndeTambemEhAvalista:n2} nas propostas {string.Join(", ", idsPropostasOndeTambemEhAvalista)}");
                    }
                }
                else
                {
                    Log("Avalista não está vinculado como associado");
                    // Every associate with the same Documento contributes, so proposals of several
                    // matching associates are summed together.
                    var propostas = _context.Associados.Where(q => q.Documento == avalista.Documento)
                        .SelectMany(q => q.Propostas)
                        .Where(PredicateDePropostasAtivasParaAvalista)
                        .Select(q => new
                        {
                            Id = q.Id,
                            Valor = q.Valor,
                        }).ToList();
                    idsPropostas = propostas.Select(q => q.Id);
                    somaPropostas = propostas.Sum(q => q.Valor);
                    
                    var propostasOndeEhAvalista = _context.Avalistas.Where(q => q.Documento == avalista.Documento)
                        .Select(q => q.Proposta)
                        .Where(PredicateDePropostasNaoVencidasParaAvalista)
                        .Select(q => new
                        {
                            Id = q.Id,
                            Valor = q.Valor,
                        }).ToList();
                    idsPropostasOndeTambemEhAvalista = propostasOndeEhAvalista.Select(q => q.Id);
                    somaPropostasOndeTambemEhAvalista = propostasOndeEhAvalista.Sum(q => q.Valor);
                    if (somaPropostas > 0)
                    {
                        Log($"Soma das propostas que são desse avalista: {somaPropostas:n2} nas propostas {string.Join(", ", idsPropostas)}");
                    }
                    if (somaPropostasOndeTambemEhAvalista > 0)
                    {
                        Log($"Soma das propostas onde é avalista: {somaPropostasOndeTambemEhAvalista:n2} nas propostas {string.Join(", ", idsPropostasOndeTambemEhAvalista)}");
                    }
                }

                var valorAvalizado = somaPropostas + somaPropostasOndeTambemEhAvalista;
                // A null Bacen total counts as zero, then the sum is doubled like the associate's.
                valorComprometido = ((avalista.BacenTotal ?? 0) + valorAvalizado) * PercentualDoRespaldoPatrimonial;
                var percentualComprometido = valorComprometido;
                // Null or non-positive patrimony leaves the raw committed value as the percentage,
                // as in the associate calculation.
                if ((avalista.Patrimonio ?? 0) > 0)
                {
                    percentualComprometido = (valorComprometido * 100) / (avalista.Patrimonio ?? 1);
                }
                Log($"Valor avalizado (Proposta onde é proponente e avalista): {valorAvalizado:n2}");
                Log($"Valor comprometido (Valor avalizado + Bacen total): {valorComprometido:n2}");
                Log($"Valor do patrimônio: {avalista.Patrimonio:n2}");
                Log($"Percentual comprometido: {percentualComprometido:n2}");
                // Dictionary.Add throws on a key already present; Inicializar starts each run with
                // an empty dictionary.
                PercentuaisDeComprometimento.Add(avalista, percentualComprometido);
            }
            // One guarantor with 100% or less is enough for the whole group to have coverage.
            foreach (KeyValuePair<Avalista, decimal> percentuaisDeComprometimento in PercentuaisDeComprometimento)
            {
                if (percentuaisDeComprometimento.Value <= 100)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Declared agricultural revenue plus every movement flagged as revenue; an empty movement
        /// list adds 0.
        /// </summary>
        private decimal CalcularRendaBrutaAgropecuaria()
        {
            var receitaTotalAgropecuaria = CapacidadeDePagamento.ReceitaTotalAgropecuaria;
            var somaMovimentacoes = CapacidadeDePagamento.Movimentacaos.Where(q => q.Receita).Sum(q => q.Valor);
            return receitaTotalAgropecuaria + somaMovimentacoes;
        }

        /// <summary>
        /// Removes the amount to disregard, the long-term debt and the cost debt from the Bacen
        /// total, and adds external CPR due within 360 days. The result is floored at 0, so a
        /// larger deduction never turns into a credit.
        /// </summary>
        private decimal CalcularDividaScrExcetoCusteio()
        {
            var valorADesconsiderar = DraleVel.Domain.CapacidadesDePagamento.CapacidadeDePagamentoHelper.ValorADesconsiderarDoBacen(CapacidadeDePagamento);
            return Math.Max(CapacidadeDePagamento.BacenTotal
                - valorADesconsiderar
                - CapacidadeDePagamento.BacenAcimaDe360Dias
                - CapacidadeDePagamento.BacenCusteio
                + CapacidadeDePagamento.ValorDaCprExternaAte360Dias, 0);
        }

        /// <summary>
        /// Non-CPR proposals count only with an active status. A CPR proposal also counts when it
        /// is not cancelled and either has no analysis record or its cedula expires after
        /// _dataAtual. The two count callers already exclude CPR, so the second branch matters only
        /// for proposals the associate guarantees.
        /// </summary>
        private bool PredicateDePropostasAtivasParaAssociado(Proposta q)
        {
            return !q.TipoEmprestimo.CedulaDeProdutorRural
                ? _statuses.Contains((StatusDaProposta)q.Status)
                : _statuses.Contains((StatusDaProposta)q.Status) ||
                    (q.AnaliseCelulaDigitacao == null || q.AnaliseCelulaDigitacao.VencimentoCedulaSiac.HasValue && q.AnaliseCelulaDigitacao.VencimentoCedulaSiac > _dataAtual) &&
                    q.Status != (int)StatusDaProposta.Cancelado;
        }

        /// <summary>
        /// Applies the CPR expiry rule to every proposal regardless of its CPR flag: active, or not
        /// cancelled and with no analysis or a future cedula expiry.
        /// </summary>
        private bool PredicateDePropostasNaoVencidasParaAvalista(Proposta q)
        {
            return _statuses.Contains((StatusDaProposta)q.Status) ||
                   (q.AnaliseCelulaDigitacao == null || q.AnaliseCelulaDigitacao.VencimentoCedulaSiac.HasValue && q.AnaliseCelulaDigitacao.VencimentoCedulaSiac > _dataAtual) &&
                   q.Status != (int)StatusDaProposta.Cancelado;
        }

        private bool PredicateDePropostasAtivasParaAvalista(Proposta q)
        {
            return _statuses.Contains((StatusDaProposta)q.Status);
        }

        /// <summary>
        /// Logs is created by Inicializar, so calling this earlier with Debug on throws.
        /// </summary>
        protected void Log(string log)
        {
            if (Debug)
            {
                Logs.Add(log);
            }
        }

        protected void AdicionarErro(string mensagem)
        {
            // Messages are stored as ready-made HTML with an icon and a line break, so callers
            // render them rather than escape them.
            _mensagens.Add("<i class=\"fa fa-ban\"></i> " + mensagem + "<br/>");
            TemErros = true;
        }

        /// <summary>
        /// The callback fills a fresh list, which is wrapped in an HTML list. TemErros is set even
        /// when the callback adds nothing, so an empty list still fails the verification.
        /// </summary>
        protected void AdicionarListaDeErros(Action<List<string>> erros)
        {
            var listaDeErros = new List<string>();
            erros(listaDeErros);
            _mensagens.Add("<ul class=\"lista\">");
            _mensagens.AddRange(listaDeErros.Select(i => "<li>" + i + "</li>"));
            _mensagens.Add("</ul>");
            TemErros = true;
        }
    }
}
