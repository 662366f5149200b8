/*
 * Decides whether a rural loan proposal fits the borrower's payment capacity and records the
 * reasoning. Inicializar resets all per-run state, and Verificar then validates the period and
 * interest. Only if both pass does it run Preencher, which builds a custeio cash box, then an
 * investment cash box that reads the custeio result, then the patrimonial-coverage flags for the
 * associate and the guarantors. After that the subclass's own ValidarPreenchimento runs.
 * Resultados turns the filled state into labelled lines. Mensagens collects user-facing errors,
 * and Logs collects trace lines only while Debug is on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IronBug.Helpers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.CapacidadesDePagamento.Models;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.TiposDeEmprestimos.Enums;

namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    /// <summary>
    /// Subclasses supply the post-fill validation and the main result tables, and may override
    /// Preencher to add steps around the shared calculation.
    /// </summary>
    public abstract class VerificadorDeCapacidadeDePagamentoBase : IVerificadorDeCapacidadeDePagamento
    {
        #region Membros

        /// <summary>
        /// Multiplier applied to debt before comparing it with assets: a debt of 100,000 counts as
        /// 200,000 of committed patrimony.
        /// </summary>
        private const decimal PercentualDoRespaldoPatrimonial = 2M;

        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Statuses that count as an active proposal, loaded in Inicializar and read by every
        /// proposal predicate below.
        /// </summary>
        private StatusDaProposta[] _statuses;
        /// <summary>
        /// Captured once per Inicializar so that every due-date comparison in one run uses the same
        /// instant.
        /// </summary>
        private DateTime _dataAtual;

        #endregion

        #region Propriedades

        protected CapacidadeDePagamento CapacidadeDePagamento { get; private set; }
        protected Propostas.Proposta Proposta { get; private set; }
        protected Caixa CaixaDeCusteio { get; private set; }
        protected Caixa CaixaDeInvestimento { get; private set; }
        protected TipoDeRecurso TipoDeRecurso { get; private set; }
        protected decimal ValorDaOperacaoComJuros { get; private set; }
        protected decimal ValorDaParcela { get; private set; }
        protected decimal Encargos { get; private set; }
        public bool AvalistasTemPortePatrimonial { get; private set; }
        public List<string> Logs { get; private set; }
        public List<string> Mensagens { get; private set; }
        /// <summary>
        /// Off by default, so Logs stays empty unless a caller sets this before Verificar.
        /// </summary>
        public bool Debug { get; set; }
        public bool AssociadoTemPortePatrimonial { get; private set; }
        public bool TemAvalistas { get; private set; }
        /// <summary>
        /// Filled during Preencher with one entry per guarantor, holding the percentage of that
        /// guarantor's patrimony that is committed; Inicializar replaces it with an empty
        /// dictionary.
        /// </summary>
        public Dictionary<Avalista, decimal> PercentuaisDeComprometimento { get; set; }
        /// <summary>
        /// Stays false when validation fails before Preencher, and Resultados then returns an empty
        /// dictionary.
        /// </summary>
        public bool FoiPreenchido { get; private set; }
        public bool TemErros { get; private set; }

        #endregion

        #region Construtor

        /// <summary>
        /// The context is queried only for guarantors not linked to an associate record, where
        /// matches are found by document.
        /// </summary>
        protected VerificadorDeCapacidadeDePagamentoBase(IParceiroRuralContext context)
        {
            _context = context;
        }

        #endregion

        #region Métodos

        /// <summary>
        /// Must run before each Verificar. Without it Mensagens, Logs and _statuses are null, and a
        /// second fill would add the same guarantors to PercentuaisDeComprometimento again.
        /// </summary>
        public void Inicializar(CapacidadeDePagamento capacidadeDePagamento)
        {
            PercentuaisDeComprometimento = new Dictionary<Avalista, decimal>();

            CapacidadeDePagamento = capacidadeDePagamento;
            Proposta = capacidadeDePagamento.Proposta;
            _dataAtual = DateTime.Now;
            _statuses = StatusDaPropostaAgrupado.Ativas;
            Mensagens = new List<string>();
            Logs = new List<string>();
            FoiPreenchido = false;
            TemErros = false;
        }

        /// <summary>
        /// Both basic validations always run, so a proposal missing both period and interest gets
        /// two messages. Any error at that point skips the fill, and errors added by the subclass
        /// after filling also make the result false.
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

        #region Validações

        /// <summary>
        /// Runs only after a successful fill. To reject, an implementation should call
        /// AdicionarErro or AdicionarListaDeErros, which set TemErros.
        /// </summary>
        protected abstract void ValidarPreenchimento();

        private void ValidarPeriodo()
        {
            // Zero and negative periods are both treated as undefined.
            if (Proposta.Periodo <= 0) AdicionarErro("Período não definido");
        }

        private void ValidarJuros()
        {
            if (Proposta.Juros <= 0) AdicionarErro("Juros não definido");
        }

        #endregion

        #region Resultados

        /// <summary>
        /// Principal tables come from the subclass. The guarantor section is added only when the
        /// proposal has at least one guarantor.
        /// </summary>
        public Dictionary<string, Linha[]> Resultados()
        {
            var resultados = new Dictionary<string, Linha[]>();
            if (!FoiPreenchido) return resultados;

            resultados.AddRange(ObterResultadosPrincipais());
            if (TemAvalistas) resultados.Add("% comprometimento do patrimônio", ObterResultadosDeAvalistas().ToArray());

            return resultados;
        }

        protected abstract Dictionary<string, Linha[]> ObterResultadosPrincipais();

        /// <summary>
        /// Lazily yields one percentage line per guarantor, labelled with the guarantor's name.
        /// </summary>
        private IEnumerable<Linha> ObterResultadosDeAvalistas()
        {
            foreach (var percentualDeComprometimento in PercentuaisDeComprometimento)
            {
                yield return new Linha { Texto = percentualDeComprometimento.Key.Nome, Valor = percentualDeComprometimento.Value, Porcentagem = true };
            }
        }

        #endregion

        #region Preenchimentos

        /// <summary>
        /// The order is required. The investment box reads CaixaDeCusteio.LimiteFinanciavel, and
        /// the patrimonial step sets TemAvalistas, which Resultados reads. FoiPreenchido is set
        /// last, so an exception in any step leaves it false.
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
            TipoDeRecurso = CapacidadeDePagamento.Proposta.TipoDeEmprestimo.TipoDeRecurso;
            // The total with compound interest is returned, and the per-installment value comes
            // back through the out parameter.
            ValorDaOperacaoComJuros = CalculosHelper.CalcularJurosComposto(CapacidadeDePagamento.ValorAFinanciar, Proposta.Periodo, Proposta.Juros, out decimal valorDaParcela);
            ValorDaParcela = valorDaParcela;
            // Encargos is a percentage, and it is zero when charges are not considered. With 10,
            // production cost is multiplied by 1.10 in both cash boxes.
            Encargos = CapacidadeDePagamento.ConsiderarEncargos ? CapacidadeDePagamento.PorcentagemDeEncargos : 0M;

            Log($"Preenchendo dados capacidade de pagamento da proposta #{CapacidadeDePagamento.IdProposta}");
            Log("Tipo de recurso: " + TipoDeRecurso.DisplayName());
            Log($"Valor da operação com juros: {ValorDaOperacaoComJuros:n2}");
        }

        private void PreencherCaixaDeCusteio()
        {
            // Example: a production cost of 100,000 with 10% charges gives 110,000. Custeio is the
            // Bacen custeio balance minus the portion to disregard.
            CaixaDeCusteio = new Caixa
            {
                CustoDeProducao = CapacidadeDePagamento.CustoDeProducao * (Encargos / 100 + 1),
                Custeio = CapacidadeDePagamento.BacenCusteio - CapacidadeDePagamento.ValorADesconsiderarDoLimiteDeCusteio,
                PropostasTomadas = CalcularPropostasTomadasEmCusteio()
            };
            // Example: 110,000 - 30,000 custeio - 20,000 taken gives 60,000, so an operation of
            // 55,000 with interest fits. The limit can be negative, and that negative value feeds
            // into the investment surplus.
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
            CaixaDeInvestimento = new Caixa
            {
                RendaBrutaAgropecuaria = CalcularRendaBrutaAgropecuaria(),
                CustoDeProducao = CapacidadeDePagamento.CustoDeProducao * (Encargos / 100 + 1),
                DividaScrExcetoCusteio = CalcularDividaScrExcetoCusteio(),
                PropostasTomadas = CalcularPropostasTomadasEmInvestimento()
            };
            // Other investment proposals reduce the annual net revenue here, at their
            // per-installment value.
            CaixaDeInvestimento.ReceitaLiquidaAnual = CaixaDeInvestimento.RendaBrutaAgropecuaria - CaixaDeInvestimento.CustoDeProducao - CaixaDeInvestimento.PropostasTomadas;
            // Expenses are every movement not flagged as revenue, plus the lease.
            CaixaDeInvestimento.Despesas = CapacidadeDePagamento.Movimentacoes.Where(q => !q.Receita).Sum(q => q.Valor) + CapacidadeDePagamento.Arrendamento;
            // Math.Min adds only a negative custeio limit, so a custeio shortfall of 5,000 lowers
            // the surplus by 5,000 while a positive custeio limit adds nothing.
            CaixaDeInvestimento.SobrasNoPeriodo = CaixaDeInvestimento.ReceitaLiquidaAnual - CaixaDeInvestimento.Despesas - CaixaDeInvestimento.DividaScrExcetoCusteio + Math.Min(CaixaDeCusteio.LimiteFinanciavel, 0);

            // A deficit is kept whole as the limit, while a positive surplus is cut to 70%:
            // 100,000 of surplus gives a limit of 70,000.
            if (CaixaDeInvestimento.SobrasNoPeriodo < 0)
                CaixaDeInvestimento.LimiteFinanciavel = CaixaDeInvestimento.SobrasNoPeriodo;
            else
                CaixaDeInvestimento.LimiteFinanciavel = CaixaDeInvestimento.SobrasNoPeriodo * 0.7M;

            Log("Caixa de investimento");
            Log($"Renda bruta agropecuária: {CaixaDeInvestimento.RendaBrutaAgropecuaria:n2}");
            Log($"Custo de produção: {CaixaDeInvestimento.CustoDeProducao:n2}");
            Log($"Dívidas SCR exceto custeio: {CaixaDeInvestimento.DividaScrExcetoCusteio:n2}");
            Log($"Receita líquida anual: {CaixaDeInvestimento.ReceitaLiquidaAnual:n2}");
            Log($"Despesas: {CaixaDeInvestimento.Despesas:n2}");
            Log($"Sobras no período (CaixaDeInvestimento.ReceitaLiquidaAnual - CaixaDeInvestimento.Despesas - CaixaDeInvestimento.DividaScrExcetoCusteio + Math.Min(CaixaDeCusteio.LimiteFinanciavel, 0)): {CaixaDeInvestimento.SobrasNoPeriodo:n2}");
            Log($"Propostas tomadas em investimento: {CaixaDeInvestimento.PropostasTomadas:n2}");
            Log($"Limite financiável: {CaixaDeInvestimento.LimiteFinanciavel:n2}");

            // For custeio operations the investment box only needs to be non-negative. Otherwise
            // the installment must fit the limit, so an installment of 50,000 against a 70,000
            // limit passes.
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

        /// <summary>
        /// Guarantors are evaluated first because that step sets TemAvalistas and fills the
        /// percentages. The associate passes on its own coverage or when any guarantor passes.
        /// </summary>
        private void PreencherPortePatrimonial()
        {
            AvalistasTemPortePatrimonial = CalcularSeAvalistasTemPortePatrimonial();
            AssociadoTemPortePatrimonial = CalcularSeAssociadoTemPortePatrimonial() || AvalistasTemPortePatrimonial;

            Log($"Avalista tem porte patrimonial: {AvalistasTemPortePatrimonial}");
            Log($"Associado tem porte patrimonial: {AssociadoTemPortePatrimonial}");
            Log($"Preencheu justificativa de porte patrimonial: {!string.IsNullOrWhiteSpace(CapacidadeDePagamento.JustificativaAvalistaSemPortePatrimonial)}");
        }

        /// <summary>
        /// Sums the face value of the associate's other active custeio proposals, excluding the
        /// current proposal and any CPR operation.
        /// </summary>
        private decimal CalcularPropostasTomadasEmCusteio()
        {
            var propostas =
                CapacidadeDePagamento.Proposta.Associado.Propostas.Where(q => PredicateDePropostasAtivasParaAssociado(q)
                                                                              && q.Id != CapacidadeDePagamento.IdProposta
                                                                              && q.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Custeio
                                                                              && q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Cpr)
                                                .Select(q => new
                                                {
                                                    q.Id,
                                                    q.Valor
                                                }).ToList();

            var soma = propostas.Sum(q => q.Valor);
            var ids = propostas.Select(q => q.Id);
            Log($"Soma das propostas tomadas para custeio e/ou CPR: {soma:n2} nas propostas {string.Join(", ", ids)}");
            return soma;
        }

        private decimal CalcularPropostasTomadasEmInvestimento()
        {
            // Counts other active investment proposals at one installment each, treating a null or
            // zero installment count as 1. For example, 120,000 over 10 installments contributes
            // 12,000.
            var propostas =
                CapacidadeDePagamento.Proposta.Associado.Propostas.Where(q => PredicateDePropostasAtivasParaAssociado(q)
                                                                              && q.Id != CapacidadeDePagamento.IdProposta
                                                                              && q.TipoDeEmprestimo.TipoDeRecurso == TipoDeRecurso.Investimento
                                                                              && q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Cpr)
                                                .Select(q => new
                                                {
                                                    q.Id,
                                                    q.Valor,
                                                    NumeroDeParcelasDaOperacao = q.NumeroDeParcelasDaOperacao.GetValueOrDefault() != 0 ? q.NumeroDeParcelasDaOperacao.Value : 1
                                                }).ToList();

            var soma = propostas.Sum(q => q.Valor / q.NumeroDeParcelasDaOperacao);
            var ids = propostas.Select(q => q.Id);
            Log($"Soma das propostas tomadas para custeio e/ou CPR: {soma:n2} nas propostas {string.Join(", ", ids)}");
            return soma;
        }

        /// <summary>
        /// Passes when twice the total debt (Bacen plus everything taken, including this proposal)
        /// is at most 100% of the proponent's patrimony.
        /// </summary>
        private bool CalcularSeAssociadoTemPortePatrimonial()
        {
            var associado = CapacidadeDePagamento.Proposta.Associado;
            Log("ASSOCIADO: " + associado.Nome);
            // Excludes the current proposal and CPR operations.
            var propostasAtivasDoAssociado = associado.Propostas.Where(q => PredicateDePropostasAtivasParaAssociado(q) && q.Id != CapacidadeDePagamento.IdProposta && q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Cpr).ToList();
            // Proposals the associate guarantees use the active predicate with no exclusion of the
            // current proposal or of CPR.
            var propostasAtivasDosAvalistasDoAssociado = associado.Avalistas.Select(q => q.Proposta).Where(PredicateDePropostasAtivasParaAssociado).ToList();
            var somaDasPropostaDoProponente = propostasAtivasDoAssociado.Sum(q => q.Valor);
            var somaPropostasDosAvalistas = propostasAtivasDosAvalistasDoAssociado.Sum(q => q.Valor);
            // Example: 100,000 to finance + 50,000 taken + 30,000 guaranteed + 20,000 external CPR
            // gives 200,000.
            var financiavel = CapacidadeDePagamento.ValorAFinanciar + somaDasPropostaDoProponente + somaPropostasDosAvalistas + CapacidadeDePagamento.ValorDaCprExternaAte360Dias + CapacidadeDePagamento.ValorDaCprExternaAcimaDe360Dias;

            var idsPrincipais = propostasAtivasDoAssociado.Select(q => q.Id);
            var idsAvalistas = propostasAtivasDosAvalistasDoAssociado.Select(q => q.Id);

            Log($"Soma das propostas tomadas: {somaDasPropostaDoProponente:n2} nas propostas {string.Join(", ", idsPrincipais)}");
            Log($"Soma das Propostas onde é avalista: {somaPropostasDosAvalistas:n2} nas propostas {string.Join(", ", idsAvalistas)}");
            Log($"Tomado (Valor a financiar + Propostas tomadas + Propostas onde é avalista + valor da CPR externa até 360 dias + valor da CPR externa acima de 360 dias): {financiavel:n2}");
            Log($"Bacen total: {CapacidadeDePagamento.BacenTotal:n2}");
            // Example: (100,000 Bacen + 200,000 taken) * 2 gives 600,000.
            var comprometido = (CapacidadeDePagamento.BacenTotal + financiavel) * PercentualDoRespaldoPatrimonial;
            Log($"Comprometido (Bacen total + tomado) * 2): {comprometido:n2}");
            Log($"Patrimônio do proponente: {CapacidadeDePagamento.PatrimonioDoProponente:n2}");

            // When patrimony is zero or negative, the raw committed amount is compared with 100,
            // so any real debt fails the check.
            var percentualDeComprometimento = comprometido;

            // Example: 600,000 * 100 / 800,000 gives 75%, which passes.
            if (CapacidadeDePagamento.PatrimonioDoProponente > 0)
                percentualDeComprometimento = comprometido * 100 / (CapacidadeDePagamento.PatrimonioDoProponente > 0 ? CapacidadeDePagamento.PatrimonioDoProponente : 1);

            return percentualDeComprometimento <= 100;
        }

        /// <summary>
        /// Records every guarantor's percentage even after one has passed, because Resultados lists
        /// them all.
        /// </summary>
        private bool CalcularSeAvalistasTemPortePatrimonial()
        {
            var avalistas = CapacidadeDePagamento.Proposta.Avalistas;
            TemAvalistas = avalistas.Any();

            if (!TemAvalistas)
                return false;

            Log("AVALISTAS");

            foreach (var avalista in avalistas)
            {
                Log("Avalista: " + avalista.Nome);
                Log("Avalista é associado: " + (avalista.Associado == null ? "Não" : "Sim"));

                decimal somaPrincipal;
                decimal somaDoAvalista;
                IEnumerable<int> idsPrincipais;
                IEnumerable<int> idsAvalistas;

                // A guarantor linked to an associate uses that associate's navigation collections.
                // An unlinked one is matched by document across all associates and guarantor
                // records.
                if (avalista.Associado != null)
                {
                    // Proposals owned by the guarantor count only with an active status.
                    // Guaranteed proposals also count when not cancelled and the cédula has no
                    // analysis or is not yet due.
                    var principais = avalista.Associado?.Propostas.Where(PredicateDePropostasAtivasParaAvalista).Select(q => new
                    {
                        q.Id,
                        q.Valor
                    }).ToList();

                    var avalistados = avalista.Associado?.Avalistas.Select(q => q.Proposta).Where(PredicateDePropostasNaoVencidasParaAvalista).Select(q => new
                    {
                        q.Id,
                        q.Valor
                    }).ToList();

                    idsPrincipais = principais.Select(q => q.Id);
                    somaPrincipal = principais.Sum(q => q.Valor);

                    idsAvalistas = avalistados.Select(q => q.Id);
                    somaDoAvalista = avalistados.Sum(q => q.Valor);

                    if (somaPrincipal > 0) Log($"Soma das propostas que são desse avalista: {somaPrincipal:n2} nas propostas {string.Join(", ", idsPrincipais)}");
                    if (somaDoAvalista > 0) Log($"Soma das propostas onde é avalista: {somaDoAvalista:n2} nas propostas {string.Join(", ", idsAvalistas)}");
                }
                else
                {
                    Log("Avalista não está vinculado como associado");
                    // Several associate records with the same document all contribute their
                    // proposals.
                    var propostas = _context.Associados.Where(q => q.Documento == avalista.Documento).SelectMany(q => q.Propostas).Where(PredicateDePropostasAtivasParaAvalista).Select(q => new
                    {
                        q.Id,
                        q.Valor
                    }).ToList();

                    idsPrincipais = propostas.Select(q => q.Id);
                    somaPrincipal = propostas.Sum(q => q.Valor);

                    var propostasDoAvalista = _context.Avalistas.Where(q => q.Documento == avalista.Documento).Select(q => q.Proposta).Where(PredicateDePropostasNaoVencidasParaAvalista).Select(q => new
                    {
                        q.Id,
                        q.Valor
                    }).ToList();

                    idsAvalistas = propostasDoAvalista.Select(q => q.Id);
                    somaDoAvalista = propostasDoAvalista.Sum(q => q.Valor);

                    if (somaPrincipal > 0) Log($"Soma das propostas que são desse avalista: {somaPrincipal:n2} nas propostas {string.Join(", ", idsPrincipais)}");
                    if (somaDoAvalista > 0) Log($"Soma das propostas onde é avalista: {somaDoAvalista:n2} nas propostas {string.Join(", ", idsAvalistas)}");
                }

                var comprometido = somaPrincipal + somaDoAvalista;
                // A missing Bacen total counts as zero. For example, (50,000 + 100,000) * 2 gives
                // 300,000.
                var comprometimentoDoPatrimonio = ((avalista.BacenTotal ?? 0) + comprometido) * PercentualDoRespaldoPatrimonial;
                var percentualDeComprometimento = comprometimentoDoPatrimonio;

                // When patrimony is null or not positive, the raw amount remains as the
                // percentage. For example, 300,000 * 100 / 600,000 gives 50.
                if (avalista.Patrimonio > 0)
                    percentualDeComprometimento = comprometimentoDoPatrimonio * 100 / (avalista.Patrimonio ?? 1);

                Log($"Valor avalizado (Proposta onde é proponente e avalista): {comprometido:n2}");
                Log($"Valor comprometido (Valor avalizado + Bacen total): {comprometimentoDoPatrimonio:n2}");
                Log($"Valor do patrimônio: {avalista.Patrimonio:n2}");
                Log($"Percentual comprometido: {percentualDeComprometimento:n2}");

                // Dictionary.Add throws if the same guarantor object is added twice, which is why
                // Inicializar recreates the dictionary.
                PercentuaisDeComprometimento.Add(avalista, percentualDeComprometimento);
            }

            // One guarantor at or under 100% is enough for the whole guarantee to pass.
            foreach (var percentualDeComprometimento in PercentuaisDeComprometimento)
            {
                if (percentualDeComprometimento.Value <= 100)
                    return true;
            }

            return false;
        }

        private decimal CalcularRendaBrutaAgropecuaria()
        {
            // Declared agricultural revenue plus every movement flagged as revenue.
            return CapacidadeDePagamento.ReceitaTotalAgropecuaria + CapacidadeDePagamento.Movimentacoes.Where(q => q.Receita).Sum(q => q.Valor);
        }

        private decimal CalcularDividaScrExcetoCusteio()
        {
            var valorADesconsiderar = CapacidadeDePagamentoHelper.ValorADesconsiderarDoBacen(CapacidadeDePagamento);

            // Removes the disregarded portion, the part due beyond 360 days and custeio, then adds
            // external CPR due within 360 days, with a floor of zero. For example, 500,000 - 0 -
            // 200,000 - 100,000 + 20,000 gives 220,000.
            return Math.Max(CapacidadeDePagamento.BacenTotal - valorADesconsiderar - CapacidadeDePagamento.BacenAcimaDe360Dias - CapacidadeDePagamento.BacenCusteio + CapacidadeDePagamento.ValorDaCprExternaAte360Dias, 0);
        }

        /// <summary>
        /// Non-CPR proposals count only with an active status. CPR proposals also count when not
        /// cancelled and they either have no analysis or their SIAC cédula falls due after the
        /// run's reference time.
        /// </summary>
        private bool PredicateDePropostasAtivasParaAssociado(Propostas.Proposta q)
        {
            if (q.TipoDeEmprestimo.TipoDeOperacao != TipoDeOperacao.Cpr)
                return _statuses.Contains(q.Status);

            if (_statuses.Contains(q.Status))
                return true;

            if (q.AnaliseCelulaDigitacao == null || q.AnaliseCelulaDigitacao.VencimentoCedulaSiac > _dataAtual)
                return q.Status != StatusDaProposta.Cancelado;

            return false;
        }

        /// <summary>
        /// Uses the same rule as the CPR branch above, applied to every operation type.
        /// </summary>
        private bool PredicateDePropostasNaoVencidasParaAvalista(Propostas.Proposta q)
        {
            if (_statuses.Contains(q.Status))
                return true;

            if (q.AnaliseCelulaDigitacao == null || q.AnaliseCelulaDigitacao.VencimentoCedulaSiac > _dataAtual)
                return q.Status != StatusDaProposta.Cancelado;

            return false;
        }

        /// <summary>
        /// The strict status-only test, used for proposals a guarantor owns.
        /// </summary>
        private bool PredicateDePropostasAtivasParaAvalista(Propostas.Proposta q)
        {
            return _statuses.Contains(q.Status);
        }

        /// <summary>
        /// Does nothing unless Debug is on, and it depends on Logs having been created by
        /// Inicializar.
        /// </summary>
        protected void Log(string log)
        {
            if (Debug)
                Logs.Add(log);
        }

        /// <summary>
        /// Messages carry icon markup for HTML display, and any single call makes Verificar return
        /// false.
        /// </summary>
        protected void AdicionarErro(string mensagem)
        {
            Mensagens.Add($"<i class=\"fa fa-ban\"></i> {mensagem}");
            TemErros = true;
        }

        /// <summary>
        /// The callback fills a fresh list, which is wrapped as an HTML list. TemErros is set even
        /// if the callback adds nothing.
        /// </summary>
        protected void AdicionarListaDeErros(Action<List<string>> erros)
        {
            var errosLista = new List<string>();

            erros.Invoke(errosLista);

            Mensagens.Add($"<ul class=\"lista\">");
            Mensagens.AddRange(errosLista.Select(i => $"<li>{i}</li>"));
            Mensagens.Add($"</ul>");

            TemErros = true;
        }

        #endregion

        #endregion

    }
}
