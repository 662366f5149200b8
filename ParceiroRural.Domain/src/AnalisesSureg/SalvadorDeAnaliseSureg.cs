/*
 * Copies an edited SUREG analysis from a view model onto a proposal, its DadosDaProposta, its
 * AnaliseSureg and their child records, then validates and commits all of it inside one
 * TransactionScope. Salvar first loads the per-call state into fields: the view model, the
 * proposal, the analysis, the user and whether the analysis is new. It then runs a fixed sequence
 * of Atualizar steps that all read and write that shared state. Many steps ask the PodePreencher
 * rules at the bottom whether a field keeps the submitted value or is cleared to null, zero or
 * false. Later steps and rules rely on values set by earlier ones, such as the loan type and
 * culture from AtualizarProposta and Aquisicao from AtualizarAnalise, so the call order matters.
 */
using IronBug.Helpers;
using ParceiroRural.Domain.CapacidadesDePagamento;
using ParceiroRural.Domain.Helpers;

using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.AnalisesDaSureg;
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;



using ParceiroRural.Domain.AnalisesSureg.Validations;
using ParceiroRural.Domain.Assinantes;
using ParceiroRural.Domain.CamposDinamicos;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;
using ParceiroRural.Domain.SistemasDeProducao;
using ParceiroRural.Domain.TiposDeCultura;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.PendenciasDeAnexo;

using ParceiroRural.Domain.Hipotecas;
using ParceiroRural.Domain.Intervenientes;


namespace ParceiroRural.Domain.AnalisesSureg
{
    /// <summary>
    /// Holds the state of one save in mutable fields, so two concurrent Salvar calls on one
    /// instance would overwrite each other's proposal, analysis and view model.
    /// </summary>
    internal sealed class SalvadorDeAnaliseSureg : ISalvadorDeAnaliseSureg
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeCedulaDoProdutorRural _salvadorDeCpr;
        private readonly ISalvadorDeCapacidadeDePagamento _salvadorDeCapag;
        private readonly ISalvadorDeProposta _salvadorDeProposta;
        private readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;
        private readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        /// <summary>
        /// Captured once, when the instance is created, and used as the timestamp for return
        /// motives, attachment pendencies and mortgages created during a save.
        /// </summary>
        private readonly DateTime _data = DateTime.Now;

        /// <summary>
        /// Set by CarregarDados at the start of every Salvar call and read by every step that
        /// follows.
        /// </summary>
        private PropostaEmAnaliseDaSuregViewModel _viewModel;
        private Proposta _proposta;
        private DadosDaProposta _dados;
        private AnaliseSureg _analise;
        private Usuario _usuario;
        /// <summary>
        /// True when no AnaliseSureg existed yet for the proposal, so this save creates it.
        /// </summary>
        private bool _ehNova;

        public SalvadorDeAnaliseSureg(IParceiroRuralContext context, ISalvadorDeCedulaDoProdutorRural salvadorDeCpr, ISalvadorDeCapacidadeDePagamento salvadorDeCapag, ISalvadorDeProposta salvadorDeProposta, IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista)
        {
            _context = context;
            _salvadorDeCpr = salvadorDeCpr;
            _salvadorDeCapag = salvadorDeCapag;
            _salvadorDeProposta = salvadorDeProposta;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
        }

        /// <summary>
        /// Returns true with erro null on success. When validation fails it returns false with erro
        /// set by the validator. An ExpectedException from an attachment pendency propagates to the
        /// caller, and the transaction is not completed.
        /// </summary>
        public bool Salvar(PropostaEmAnaliseDaSuregViewModel viewModel, int idUsuario, out string erro)
        {
            // Runs before the scope opens, so the fields are already populated when the Atualizar
            // steps begin.
            CarregarDados(viewModel, idUsuario);

            // Every exit that skips Complete disposes the scope uncommitted: the early return and
            // any exception. That also discards the intermediate SaveChanges calls made by
            // AtualizarMotivosDeDevolucao and SalvarHipotecas inside this scope.
            using (var scope = new TransactionScope())
            {
                // AtualizarAnalise runs first because PodePreencherPrazoECarencia reads the
                // Aquisicao value it sets. AtualizarProposta follows, setting the loan type and
                // culture that most of the later rules inspect.
                AtualizarAnalise();
                AtualizarProposta();
                AtualizarCpr();
                AtualizarCapag();
                // Must follow AtualizarProposta, because the finalidade is matched against the
                // loan type just assigned.
                AtualizarFinalidade();
                AtualizarRecomendacaoDeInsumos();
                AtualizarSafra();
                AtualizarRegimeDeCriacao();
                AtualizarQuantidadeDeUnidadeDeMedida();
                AtualizarSistemasDeProducao();
                AtualizarProdutividadeEsperada();
                AtualizarDadosAgricola();
                AtualizarDadosDePecuaria();
                // Relies on AtualizarCpr having already set the proposal's CPR, since the plantio
                // and colheita rules depend on whether a CPR exists.
                AtualizarDatasDePlantioEColheita();
                AtualizarBemFinanciado();
                AtualizarValores();
                AtualizarValorDaColheita();
                AtualizarDataDoPlanejamentoTecnico();
                AtualizarParcelas();
                AtualizarPrazos();
                AtualizarTipoDeInstrumentoDeCredito();
                AtualizarAnexos();
                AtualizarMotivosDeDevolucao();
                AtualizarPareceres();
                AtualizarAssinantes();
                SalvarHipotecas();
                // Validation runs only after every field has been applied, so
                // PodeSalvarAnaliseSureg checks the edited proposal rather than the stored one.
                if (!Validar(out erro))
                {
                    // Returning from inside the using block disposes the scope without Complete,
                    // so all changes made so far are rolled back.
                    return false;
                }
                // Runs after validation, on the fully updated proposal.
                CalcularCapacidadeDePagamento();
                BaixarMensagens();
                _context.SaveChanges();
                scope.Complete();
            }

            // Logs only after the transaction has committed. The failed and throwing paths never
            // reach this line.
            GerarLog();
            erro = null;
            return true;
        }

        /// <summary>
        /// Proposals.First throws if no proposal has the view model id. The analysis is looked up
        /// with Find using that same proposal id.
        /// </summary>
        private void CarregarDados(PropostaEmAnaliseDaSuregViewModel viewModel, int idUsuario)
        {
            _viewModel = viewModel;
            _proposta = _context.Propostas.First(q => q.Id == viewModel.Id);
            // Creates and attaches an empty DadosDaProposta when the proposal has none, so later
            // steps can write to _dados without a null check.
            _dados = _proposta.DadosDaProposta ?? (_proposta.DadosDaProposta = new DadosDaProposta());
            _analise = _context.AnalisesSureg.Find(viewModel.Id) ?? new AnaliseSureg();
            _usuario = _context.Usuarios.Find(idUsuario);

            // A freshly constructed AnaliseSureg has IdProposta 0, which is how a missing analysis
            // is recognised.
            _ehNova = _analise.IdProposta == 0;
            if (_ehNova)
            {
                _analise.IdProposta = _proposta.Id;
                _analise.Proposta = _proposta;
                // Registering the new analysis with the context makes SaveChanges insert it
                // together with the collections filled in later steps.
                _context.AnalisesSureg.Add(_analise);
            }
        }

        private bool Validar(out string erro)
        {
            return new PodeSalvarAnaliseSureg(_usuario, _proposta).ValidateStopWhenError(out erro);
        }

        /// <summary>
        /// Versao, DataCriacao and IdColaborador are stamped only on the first save and left
        /// untouched afterwards. The text fields are trimmed, and a null stays null.
        /// </summary>
        private void AtualizarAnalise()
        {
            if (_ehNova)
            {
                _analise.Versao = 1;
                _analise.DataCriacao = DateTime.Now;
                _analise.IdColaborador = _usuario.Id;
            }

            _analise.PassivelDeRenovacaoSimplificada = _viewModel.PassivelDeRenovacaoSimplificada;
            _analise.ReceitaAnualBruta = _viewModel.ReceitaAnualBruta;
            _analise.ReceitaOperacionalBruta = _viewModel.ReceitaOperacionalBruta;
            _analise.RenovacaoSimplificada = _viewModel.RenovacaoSimplificada;
            _analise.OrcamentoPadrao = _viewModel.OrcamentoPadrao;
            _analise.Aquisicao = _viewModel.Aquisicao;
            _analise.ObjetoFinanciado = _viewModel.ObjetoFinanciado?.Trim();
            _analise.IdEmpreendimento = _viewModel.IdEmpreendimento;
            _analise.GarantiasOferecidas = _viewModel.GarantiasOferecidas?.Trim();
            _analise.DescricaoDoPenhor = _viewModel.DescricaoDoPenhor?.Trim();
            _analise.CodigoDoCroqui = _viewModel.CodigoDoCroqui;
            _analise.ObservacaoParaContratacao = _viewModel.ObservacaoParaContratacao?.Trim();
            _analise.ObservacaoParaAtualizacaoDoCadastro = _viewModel.ObservacaoParaAtualizacaoDoCadastro?.Trim();
        }

        /// <summary>
        /// Sets the loan type first because the Composicao copy at the end and
        /// PodePreencherTecnicoAgronomo both read the type just assigned.
        /// </summary>
        private void AtualizarProposta()
        {
            _salvadorDeProposta.DefinirTipoDeEmprestimo(_proposta, _viewModel.TipoDeEmprestimo);

            // Proposals on the new flow store a culture, while others store a subculture. Each
            // branch fills only one of the two.
            if (_proposta.FluxoNovo)
            {
                _salvadorDeProposta.DefinirTipoDeCultura(_proposta, _viewModel.TipoDeCultura);
            }
            else
            {
                _salvadorDeProposta.DefinirTipoDeSubcultura(_proposta, _viewModel.TipoDeSubcultura);
            }

            if (PodePreencherTecnicoAgronomo())
            {
                // PularFaseDoTecnico is switched on only when this save sets a technician for the
                // first time. It is never switched back off here. Example: the technician was null
                // before and is set now, so the flag becomes true. If the technician was already
                // set, the flag is left as it was.
                var foiDefinidoAnteriormente = _proposta.IdTecnicoAgronomo.HasValue;
                _salvadorDeProposta.DefinirTecnicoAgronomo(_proposta, _viewModel.TecnicoAgronomo);
                var foiDefinidoNaoFoiDefinidoAnteriormente = _proposta.IdTecnicoAgronomo.HasValue;

                if (!foiDefinidoAnteriormente && foiDefinidoNaoFoiDefinidoAnteriormente)
                {
                    _proposta.PularFaseDoTecnico = true;
                }
            }

            _proposta.Valor = _viewModel.Valor;
            _proposta.Juros = _viewModel.Juros;
            _proposta.Periodo = _viewModel.Periodo;
            _proposta.IdIndexadorDeJuros = _viewModel.IdIndexadorDeJuros;
            // Copied from the loan type set by DefinirTipoDeEmprestimo above, so it always
            // reflects the type chosen in this save.
            _proposta.Composicao = _proposta.TipoDeEmprestimo.Composicao;
        }

        private void AtualizarCpr()
        {
            _salvadorDeCpr.DefinirCampos(_proposta, _viewModel.CedulaDoProdutorRural);
        }

        private void AtualizarCapag()
        {
            _salvadorDeCapag.DefinirCampos(_proposta, _viewModel.CapacidadeDePagamento, _viewModel.Avalistas);
        }

        /// <summary>
        /// A finalidade is kept only if its id also belongs to the proposal's loan type. Otherwise
        /// all four finalidade fields become null. SingleOrDefault throws if two rows match.
        /// </summary>
        private void AtualizarFinalidade()
        {
            var id = _viewModel.IdFinalidade;
            var idTipoEmprestimo = _proposta.IdTipoEmprestimo;
            var finalidade = _context.Finalidades.SingleOrDefault(f => f.Id == id && f.IdTipoEmprestimo == idTipoEmprestimo);

            _proposta.IdFinalidade = finalidade?.Id;
            _proposta.Finalidade = finalidade;
            _proposta.CodigoDaFinalidade = finalidade?.Codigo;
            _proposta.NomeDaFinalidade = finalidade?.Nome;
        }

        /// <summary>
        /// The four soil and crop ids are first copied, then all nulled when the recommendation is
        /// hidden.
        /// </summary>
        private void AtualizarRecomendacaoDeInsumos()
        {
            _analise.RecomendacaoDeInsumoOcultado = _viewModel.RecomendacaoDeInsumoOcultado;
            _proposta.IdTipoDeSolo = _viewModel.IdTipoDeSolo;
            _proposta.IdTipoDeAdDoSolo = _viewModel.IdTipoDeAdDoSolo;
            _proposta.IdTipoDeCultivar = _viewModel.IdTipoDeCultivar;
            _proposta.IdTipoDeManejo = _viewModel.IdTipoDeManejo;

            if (_analise.RecomendacaoDeInsumoOcultado.GetValueOrDefault())
            {
                _proposta.IdTipoDeSolo = null;
                _proposta.IdTipoDeAdDoSolo = null;
                _proposta.IdTipoDeCultivar = null;
                _proposta.IdTipoDeManejo = null;
            }

            // The culture is taken directly, or through the subculture. Adubação do solo is kept
            // only when that culture explicitly requests it, so a missing culture also clears it.
            if ((_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.SolicitarTipoDeAdDoSolo != true)
            {
                _proposta.IdTipoDeAdDoSolo = null;
            }
        }

        private void AtualizarSafra()
        {
            _dados.Safra = PodePreencherSafra() ? _viewModel.Safra?.Trim() : null;
        }

        private void AtualizarRegimeDeCriacao()
        {
            _dados.IdRegimeDeCriacao = PodePreencherRegimeDeCriacao() ? _viewModel.IdRegimeDeCriacao : null;
        }

        /// <summary>
        /// A null quantity becomes 0. When the field is not allowed, the hidden flag is forced to
        /// false and the quantity to zero. Example: the field is not allowed, the view model says
        /// hidden=true and qty=50; the result is hidden=false and qty=0.
        /// </summary>
        private void AtualizarQuantidadeDeUnidadeDeMedida()
        {
            var podePreencherQuantidadeDeUnidadeDeMedida = PodePreencherQuantidadeDeUnidadeDeMedida();
            _analise.QuantidadeUnidadeMedidaOcultado = _viewModel.QuantidadeUnidadeMedidaOcultado;
            _proposta.QuantidadeUnidadeMedida = (decimal)_viewModel.QuantidadeUnidadeMedida.GetValueOrDefault();

            if (!podePreencherQuantidadeDeUnidadeDeMedida)
            {
                _analise.QuantidadeUnidadeMedidaOcultado = false;
            }

            if (!podePreencherQuantidadeDeUnidadeDeMedida || _analise.QuantidadeUnidadeMedidaOcultado.GetValueOrDefault())
            {
                _proposta.QuantidadeUnidadeMedida = decimal.Zero;
            }
        }

        /// <summary>
        /// The collection is always cleared first, so previous production systems disappear unless
        /// they are re-added below.
        /// </summary>
        private void AtualizarSistemasDeProducao()
        {
            _analise.SistemaDeProducaoOcultado = _viewModel.SistemaDeProducaoOcultado;
            _analise.SistemasDeProducao.Clear();

            if (!PodePreencherSistemaDeProducao())
            {
                _analise.SistemaDeProducaoOcultado = false;
            }
            else if (_analise.SistemaDeProducaoOcultado == false && _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura())
            {
                var ids = _viewModel.IdsSistemasDeProducao;
                // The culture id comes from the direct culture when present, otherwise from the
                // subculture's IdTipoCultura.
                var idTipoCultura = _proposta.TipoDeCultura != null ? _proposta.TipoDeCultura.Id : _proposta.TipoDeSubcultura.IdTipoCultura;
                // Submitted ids that do not exist, or that are not linked to the proposal's
                // culture, are silently dropped.
                var sistemasDeProducao = _context.SistemasDeProducao.Where(s => ids.Contains(s.Id) && s.TiposDeCultura.Any(t => t.Id == idTipoCultura));
                _analise.SistemasDeProducao.AddRange(sistemasDeProducao);
            }
        }

        /// <summary>
        /// Both values are reset before the rules are applied, so a rule that no longer holds
        /// leaves them cleared.
        /// </summary>
        private void AtualizarProdutividadeEsperada()
        {
            var podePreencherDadosAgricola = PodePreencherDadosAgricola();
            var podePreencherDadosDePecuaria = PodePreencherDadosDePecuaria();
            _analise.ProdutividadeEsperadaOcultado = false;
            _analise.ProdutividadeEsperada = null;

            // The hidden flag is stored only for livestock proposals. An agricultural proposal
            // keeps the flag false.
            if (podePreencherDadosDePecuaria)
            {
                _analise.ProdutividadeEsperadaOcultado = _viewModel.ProdutividadeEsperadaOcultado;
            }

            // Reads the view model's flag, not the stored one. An agricultural proposal submitted
            // with hidden=true therefore gets a null productivity while its stored flag stays
            // false.
            if ((podePreencherDadosAgricola || podePreencherDadosDePecuaria) && !_viewModel.ProdutividadeEsperadaOcultado)
            {
                _analise.ProdutividadeEsperada = _viewModel.ProdutividadeEsperada;
            }
        }

        /// <summary>
        /// The agricultural fields are copied and then reset when the proposal is not agricultural,
        /// or when it is an Investimento loan.
        /// </summary>
        private void AtualizarDadosAgricola()
        {
            _analise.CulturaIrrigada = _viewModel.CulturaIrrigada;
            _analise.ValorPorTonelada = _viewModel.ValorPorTonelada;
            _analise.AnoInicialDeProducao = _viewModel.AnoInicialDeProducao;
            _analise.AnoFinalDeProducao = _viewModel.AnoFinalDeProducao;

            if (!PodePreencherDadosAgricola())
            {
                _analise.CulturaIrrigada = false;
                _analise.ValorPorTonelada = null;
                _analise.AnoInicialDeProducao = null;
                _analise.AnoFinalDeProducao = null;
            }
        }

        /// <summary>
        /// Depends on ProdutividadeEsperadaOcultado set by AtualizarProdutividadeEsperada, which
        /// runs earlier. When that flag is true, price and expected revenue are cleared.
        /// </summary>
        private void AtualizarDadosDePecuaria()
        {
            _analise.PrecoEsperadoDeVenda = _viewModel?.PrecoEsperadoDeVenda;
            _analise.ReceitaBrutaEsperada = _viewModel?.ReceitaBrutaEsperada;

            if (!PodePreencherDadosDePecuaria() || _analise.ProdutividadeEsperadaOcultado.GetValueOrDefault())
            {
                _analise.PrecoEsperadoDeVenda = null;
                _analise.ReceitaBrutaEsperada = null;
            }
        }

        /// <summary>
        /// A plantio date is needed for an agricultural proposal without a CPR whose culture
        /// requests one, or whenever the CPR saver demands it. The colheita rule is the same, minus
        /// the culture check. The CPR is passed even when it is null.
        /// </summary>
        private void AtualizarDatasDePlantioEColheita()
        {
            var cpr = _proposta.CedulaDoProdutorRural;
            var podePreencherDadosAgricola = PodePreencherDadosAgricola();
            var possuiCpr = cpr != null;
            var solicitarDataPlantio = ((_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.SolicitarDataPlantio) == true;
            var deveInformarDataDePlantio = podePreencherDadosAgricola && !possuiCpr && solicitarDataPlantio;
            var deveInformarDataDeColheita = podePreencherDadosAgricola && !possuiCpr;
            deveInformarDataDePlantio = deveInformarDataDePlantio || _salvadorDeCpr.DeveInformarDataDePlantio(cpr);
            deveInformarDataDeColheita = deveInformarDataDeColheita || _salvadorDeCpr.DeveInformarDataDeColheita(cpr);

            // Dates that are not needed are written as null, so values from earlier saves are
            // cleared.
            _proposta.DataInicialDePlantio = deveInformarDataDePlantio ? _viewModel.DataInicialDePlantio : null;
            _proposta.DataFinalDePlantio = deveInformarDataDePlantio ? _viewModel.DataFinalDePlantio : null;
            _proposta.DataInicialDeColheita = deveInformarDataDeColheita ? _viewModel.DataInicialDeColheita : null;
            _proposta.DataFinalDeColheita = deveInformarDataDeColheita ? _viewModel.DataFinalDeColheita : null;
        }

        /// <summary>
        /// Every insurance field is reset first. Only a bem passível de seguro of Sim restores the
        /// submitted values, so Não or other values leave everything cleared.
        /// </summary>
        private void AtualizarBemFinanciado()
        {
            _analise.BemPassivelDeSeguro = _viewModel.BemPassivelDeSeguro;
            _analise.BemFinanciado = null;
            _analise.Subvencao = false;
            _analise.TemSeguroProagro = false;
            _analise.DataDaApolice = null;
            _analise.NumeroDaApolice = null;
            _analise.IdTipoDeSeguro = null;
            _analise.QualSeguradora = null;
            _analise.FoiSeguradoNoBelterel = false;
            _analise.ValorDoSeguro = null;

            if (_analise.BemPassivelDeSeguro == PassivelDeSeguro.Sim)
            {
                _analise.BemFinanciado = _viewModel.BemFinanciado?.Trim();
                _analise.Subvencao = _viewModel.Subvencao;
                _analise.TemSeguroProagro = _viewModel.TemSeguroProagro;

                // Policy details are taken only when the proposal has no Proagro coverage. With
                // Proagro they stay at the reset values.
                if (!_analise.TemSeguroProagro.GetValueOrDefault())
                {
                    _analise.DataDaApolice = _viewModel.DataDaApolice;
                    _analise.NumeroDaApolice = _viewModel.NumeroDaApolice?.Trim();
                    _analise.IdTipoDeSeguro = _viewModel.IdTipoDeSeguro;
                    _analise.QualSeguradora = _viewModel.QualSeguradora?.Trim();
                    _analise.FoiSeguradoNoBelterel = _viewModel.FoiSeguradoNoBelterel;
                    // When FoiSeguradoNoBelterel is false, the submitted ValorDoSeguro is ignored
                    // and 0.01 is stored instead.
                    _analise.ValorDoSeguro = _viewModel.FoiSeguradoNoBelterel ? _viewModel.ValorDoSeguro : 0.01M;
                }
            }
        }

        /// <summary>
        /// A percentage of zero or less, or a null one, is stored as null rather than 0.
        /// </summary>
        private void AtualizarValores()
        {
            _analise.ValorOrcado = _viewModel.ValorOrcado;
            _analise.ValorDoRecursoProprio = _viewModel.ValorDoRecursoProprio;
            _analise.ValorDaAstec = _viewModel.ValorDaAstec;
            _analise.AstecSeraFinanciado = _viewModel.AstecSeraFinanciado;
            _proposta.PorcentagemDaAstec = _viewModel.PorcentagemDaAstec > 0 ? _viewModel.PorcentagemDaAstec : null;

            // For loan types that use a Cédula de Produtor Rural, all budget values are zeroed and
            // the percentage is nulled.
            if (!PodePreencherValores())
            {
                _analise.ValorOrcado = decimal.Zero;
                _analise.ValorDoRecursoProprio = decimal.Zero;
                _analise.ValorDaAstec = decimal.Zero;
                _analise.AstecSeraFinanciado = false;
                _proposta.PorcentagemDaAstec = null;
            }

            // An existing technical analysis receives the values as adjusted above, so it mirrors
            // the cleared values for CPR loans. ValorFinanciado, however, comes straight from the
            // view model.
            if (_proposta.PossuiAnaliseTecnica())
            {
                _proposta.AnaliseTecnica.ValorOrcado = _analise.ValorOrcado;
                _proposta.AnaliseTecnica.ValorRecursoProprio = _analise.ValorDoRecursoProprio;
                _proposta.AnaliseTecnica.ValorAstec = _analise.ValorDaAstec;
                _proposta.AnaliseTecnica.PorcentagemAstec = _proposta.PorcentagemDaAstec.GetValueOrDefault();
                _proposta.AnaliseTecnica.ValorFinanciado = _viewModel.ValorFinanciado;
            }
        }

        private void AtualizarValorDaColheita()
        {
            _analise.ValorDaColheita = PodePreencherValorDaColheita() ? _viewModel.ValorDaColheita : null;
        }

        private void AtualizarDataDoPlanejamentoTecnico()
        {
            _analise.DataDoPlanejamentoTecnico = PodePreencherDataDoPlanejamentoTecnico() ? _viewModel.DataDoPlanejamentoTecnico : null;
        }

        /// <summary>
        /// Existing installments are reused in ascending Id order before any new ones are created.
        /// Example: stored ids 5, 7 and 9 with two submitted installments; 5 and 7 are overwritten
        /// and 9 is deleted. With four submitted installments, 5, 7 and 9 are reused and one new
        /// row is added.
        /// </summary>
        private void AtualizarParcelas()
        {
            var vencimentosAtualizados = new List<ParcelaDeVencimento>();

            if (PodePreencherParcelas())
            {
                foreach (var parcela in _viewModel.Parcelas)
                {
                    // Except skips rows already reused in this loop, including newly added ones,
                    // so each row receives exactly one submitted installment.
                    var ultimoVencimento = _analise.Parcelas
                        .Except(vencimentosAtualizados)
                        .OrderBy(p => p.Id)
                        .FirstOrDefault();

                    if (ultimoVencimento == null)
                    {
                        _analise.Parcelas.Add(ultimoVencimento = new ParcelaDeVencimento());
                    }

                    ultimoVencimento.Vencimento = parcela.Vencimento;
                    ultimoVencimento.Valor = parcela.Valor;
                    ultimoVencimento.Imediata = parcela.Imediata;

                    vencimentosAtualizados.Add(ultimoVencimento);
                }
            }

            // When the loan is not Custeio, the list stays empty and every stored installment is
            // deleted.
            var excedentes = _analise.Parcelas.Except(vencimentosAtualizados).ToArray();
            _analise.Parcelas.RemoveRange(excedentes);
            // Removing the rows from the context as well as from the collection makes SaveChanges
            // delete them rather than just unlink them.
            _context.ParcelasDeVencimento.RemoveRange(excedentes);
        }

        private void AtualizarPrazos()
        {
            _proposta.NumeroDeParcelasDaOperacao = _viewModel.NumeroDeParcelasDaOperacao;
            _analise.PeriodicidadeDasParcelas = _viewModel.PeriodicidadeDasParcelas;
            _analise.PrimeiraParcelaDeVencimento = _viewModel.PrimeiraParcelaDeVencimento;
            _dados.Prazo = _viewModel.Prazo;
            _dados.Carencia = _viewModel.Carencia;

            // The first due date is kept only for loan types that use a Cédula de Produtor Rural.
            if (!_proposta.TipoDeEmprestimo.CedulaDeProdutorRural)
            {
                _analise.PrimeiraParcelaDeVencimento = null;
            }

            // PodePreencherPrazoECarencia reads _analise.Aquisicao, which AtualizarAnalise has
            // already set from this view model.
            if (!PodePreencherPrazoECarencia())
            {
                _dados.Prazo = null;
                _dados.Carencia = null;
            }
        }

        private void AtualizarTipoDeInstrumentoDeCredito()
        {
            _analise.IdTipoDeInstrumentoDeCredito = PodePreencherTipoDeInstrumentoDeCredito() ? _viewModel.IdTipoDeInstrumentoDeCredito : null;
        }

        private void AtualizarAnexos()
        {
            // Anexos.First throws for an unknown attachment id. Only the first AnaliseSuregAnexo
            // of each attachment is used, and one is created when none exists.
            foreach (var edicao in _viewModel.Anexos)
            {
                var anexo = _context.Anexos.First(q => q.Id == edicao.Id);
                var analise = anexo.AnalisesSuregAnexo.FirstOrDefault();

                if (analise == null)
                {
                    analise = new AnaliseSuregAnexo { IdAnaliseSureg = _analise.IdProposta };
                    anexo.AnalisesSuregAnexo.Add(analise);
                }

                // Status is set before the helper calls because the motivo, motive and pendency
                // helpers all branch on it.
                analise.Status = edicao.Status;

                AtualizarVencimentoDoAnexo(anexo, edicao);
                AtualizarComplementoDoAnexo(analise, edicao);
                AtualizarRespostasDosAnexos(anexo, edicao.Respostas);
                AtualizarMotivosDosAnexos(analise, edicao.IdsMotivos);
                AtualizarPendenciaDoAnexo(anexo, analise, edicao);
            }
        }

        /// <summary>
        /// Syncs the return motives by id. Except yields distinct ids, so duplicates in the view
        /// model add a motive only once. Ids with no matching MotivoDeDevolucao row are skipped.
        /// </summary>
        private void AtualizarMotivosDeDevolucao()
        {
            var revisados = _viewModel.MotivosDeDevolucao.Select(m => m.Id).ToArray();
            var ids = _analise.MotivosDeDevolucaoDaAnaliseDaSureg.Select(m => m.IdMotivoDeDevolucao).ToArray();
            var idsParaAdicionar = revisados.Except(ids).ToArray();
            var idsParaRemover = ids.Except(revisados).ToArray();

            var motivos = _context.MotivosDeDevolucao.Where(m => idsParaAdicionar.Contains(m.Id)).ToArray();
            var motivosParaRemover = _analise.MotivosDeDevolucaoDaAnaliseDaSureg.Where(m => idsParaRemover.Contains(m.IdMotivoDeDevolucao)).ToArray();

            foreach (var motivo in motivos)
            {
                _analise.MotivosDeDevolucaoDaAnaliseDaSureg.Add(new MotivoDeDevolucaoDaAnaliseSureg
                {
                    IdMotivoDeDevolucao = motivo.Id,
                    IdUsuarioQueApontou = _usuario.Id,
                    DataDeCricao = _data
                });
            }

            foreach (var motivo in motivosParaRemover)
            {
                _context.MotivosDeDevolucaoDaAnaliseSureg.Remove(motivo);
            }

            // This save runs inside the ambient transaction, so it is discarded too if Salvar
            // returns false or throws.
            _context.SaveChanges();
        }

        private void AtualizarPareceres()
        {
            // The general observation is dropped for BndesPessoaJuridica loan types. The note to
            // the technician is kept only when the loan type requests a technical analysis.
            _analise.Observacao = !_proposta.TipoDeEmprestimo.BndesPessoaJuridica ? _viewModel.Observacao?.Trim() : null;
            _analise.ObservacaoParaOTecnico = _proposta.TipoDeEmprestimo.SolicitarAnaliseTecnica ? _viewModel.ObservacaoParaOTecnico?.Trim() : null;
            _analise.ParecerParaSobreposicaoDeArea = _viewModel.ParecerParaSobreposicaoDeArea?.Trim();
        }

        /// <summary>
        /// Signatories are matched to stored rows in ascending Id order, using the same reuse
        /// pattern as AtualizarParcelas. Stored rows left over at the end are deleted.
        /// </summary>
        private void AtualizarAssinantes()
        {
            var atualizados = new List<Assinante>();

            foreach (var assinante in _viewModel.Assinantes)
            {
                var excedente = _analise.Assinantes
                    .Except(atualizados)
                    .OrderBy(a => a.Id)
                    .FirstOrDefault();

                if (excedente == null)
                {
                    _analise.Assinantes.Add(excedente = new Assinante());
                }

                // Nome is trimmed without a null check. A null Telefone or Email is stored as an
                // empty string, not null.
                excedente.Nome = assinante.Nome.Trim();
                excedente.Telefone = assinante.Telefone?.Trim() ?? string.Empty;
                excedente.Email = assinante.Email?.Trim() ?? string.Empty;
                excedente.GuardaChuva = assinante.GuardaChuva;
                excedente.Tipo = assinante.Tipo;

                atualizados.Add(excedente);
            }

            var excedentes = _analise.Assinantes.Except(atualizados).ToArray();
            _analise.Assinantes.RemoveRange(excedentes);
            _context.Assinantes.RemoveRange(excedentes);
        }

        /// <summary>
        /// The due date is always overwritten. The current user becomes the corroborator when
        /// corroboration is explicitly true, or when the date changed on an attachment that was
        /// already corroborated. Corroboration is cleared when it is explicitly false. Example:
        /// null corroboration with an unchanged date leaves the corroborator as it was.
        /// </summary>
        private void AtualizarVencimentoDoAnexo(Anexo anexo, AnexoDaPropostaEmAnaliseDaSuregViewModel edicao)
        {
            var vencimentoMudou = anexo.DataVencimento != edicao.DataVencimento;
            var corroboracaoPreenchida = anexo.IdColaboradorCorroborouVencimento.HasValue;

            anexo.DataVencimento = edicao.DataVencimento;

            if (edicao.VencimentoCorroborado == true || (vencimentoMudou && corroboracaoPreenchida))
            {
                anexo.IdColaboradorCorroborouVencimento = _usuario.Id;
                return;
            }

            if (edicao.VencimentoCorroborado == false)
            {
                anexo.IdColaboradorCorroborouVencimento = null;
            }
        }

        private void AtualizarComplementoDoAnexo(AnaliseSuregAnexo analise, AnexoDaPropostaEmAnaliseDaSuregViewModel edicao)
        {
            // A motivo is required, and therefore kept, only for statuses other than NaoAnalisado
            // and Aprovado. Those two statuses clear it.
            var precisaDeMotivo = !analise.Status.IsIn(StatusDoAnexo.NaoAnalisado, StatusDoAnexo.Aprovado);

            analise.Motivo = precisaDeMotivo ? edicao.Motivo?.Trim() : null;
        }

        /// <summary>
        /// A null Descricao means the field was not sent, and any stored answer is left untouched.
        /// A new answer is created only when the description is not blank. An existing answer is
        /// overwritten even with a blank, trimmed value. SingleOrDefault throws if two answers
        /// share an IdCampo.
        /// </summary>
        private void AtualizarRespostasDosAnexos(Anexo anexo, RespostaViewModel[] respostas)
        {
            foreach (var edicao in respostas)
            {
                if (edicao.Descricao == null)
                {
                    continue;
                }

                var resposta = anexo.Respostas.SingleOrDefault(r => r.IdCampo == edicao.IdCampo);

                if (resposta == null)
                {
                    resposta = new Resposta { IdCampo = edicao.IdCampo };

                    if (string.IsNullOrWhiteSpace(edicao.Descricao))
                    {
                        continue;
                    }

                    anexo.Respostas.Add(resposta);
                }

                resposta.Descricao = edicao.Descricao?.Trim();
            }
        }

        /// <summary>
        /// A null id array leaves the motives unchanged. NaoAnalisado and Aprovado replace it with
        /// an empty array, so every stored motive is removed. Otherwise the stored motives are
        /// brought in line with the submitted ids.
        /// </summary>
        private void AtualizarMotivosDosAnexos(AnaliseSuregAnexo analise, int[] ids)
        {
            if (ids == null)
            {
                return;
            }

            if (analise.Status.IsIn(StatusDoAnexo.NaoAnalisado, StatusDoAnexo.Aprovado))
            {
                ids = Array.Empty<int>();
            }

            var jáExistentes = analise.AnalisesSuregAnexoMotivoAnexo.Select(a => a.IdMotivoAnexo).ToArray();
            var idsParaAdicionar = ids.Except(jáExistentes).ToArray();
            var idsParaRemover = jáExistentes.Except(ids).ToArray();

            // Ids that match no MotivoAnexo row are not added.
            var motivosParaAdicionar = _context.MotivosAnexo.Where(m => idsParaAdicionar.Contains(m.Id)).ToArray();
            var motivosParaRemover = analise.AnalisesSuregAnexoMotivoAnexo.Where(a => idsParaRemover.Contains(a.IdMotivoAnexo)).ToArray();

            foreach (var motivo in motivosParaAdicionar)
            {
                analise.AnalisesSuregAnexoMotivoAnexo.Add(new AnaliseSuregAnexoMotivoAnexo { IdMotivoAnexo = motivo.Id });
            }

            foreach (var motivo in motivosParaRemover)
            {
                analise.AnalisesSuregAnexoMotivoAnexo.Remove(motivo);
                _context.AnalisesSuregAnexoMotivoAnexo.Remove(motivo);
            }
        }

        /// <summary>
        /// A Pendencia status keeps exactly one pendency, the first stored one, creating it with
        /// status SemAnexo when absent. Any other status deletes that first pendency.
        /// </summary>
        private void AtualizarPendenciaDoAnexo(Anexo anexo, AnaliseSuregAnexo analise, AnexoDaPropostaEmAnaliseDaSuregViewModel edicao)
        {
            var pendencia = anexo.PendenciasDeAnexo.FirstOrDefault();

            if (analise.Status == StatusDoAnexo.Pendencia)
            {
                if (pendencia == null)
                {
                    pendencia = new PendenciaAnexo
                    {
                        IdAnexo = anexo.Id,
                        IdColaboradorMarcouComoPendencia = _usuario.Id,
                        IdProposta = _proposta.Id,
                        Status = StatusAnexoPendencia.SemAnexo,
                        DataMarcadoComoPendencia = _data
                    };
                    anexo.PendenciasDeAnexo.Add(pendencia);
                }

                // A missing pendency type throws ExpectedException naming the file. Salvar does
                // not catch it, so the scope rolls back.
                pendencia.IdTipoPendencia = edicao.IdTipoDePendencia ?? throw new ExpectedException($"Selecione o tipo de pendência do anexo {anexo.NomeArquivo}!");
                pendencia.Motivo = edicao.Motivo?.Trim() ?? string.Empty;

                return;
            }

            if (pendencia != null)
            {
                anexo.PendenciasDeAnexo.Remove(pendencia);
                _context.PendenciasDoAnexo.Remove(pendencia);
            }
        }

        /// <summary>
        /// Mortgages for the proposal that are absent from the view model are deleted, together
        /// with their grades and intervenientes. Submitted mortgages are then upserted through
        /// AddOrUpdate, and Id 0 inserts a new row. A non-zero Id that does not belong to this
        /// proposal is skipped.
        /// </summary>
        private void SalvarHipotecas()
        {
            var hipotecas = new Dictionary<PropostaEmAnaliseDaSuregViewModel.Hipoteca, Hipoteca>();
            var hipotecasExistentes = _context.Hipotecas.Include(q => q.Graus).Where(q => q.IdProposta == _viewModel.Id).ToList();
            var idsHipotecas = hipotecasExistentes.Select(q => q.Id).ToArray();
            var idsHipotecaUpdate = _viewModel.Hipotecas.Select(q => q.Id).ToArray();
            var grausHipotecas = _context.GrausDaHipoteca.Where(q => idsHipotecas.Contains(q.IdHipoteca)).ToList();
            var intervenientes = _context.Intervenientes.Where(q => idsHipotecas.Contains(q.IdHipoteca)).ToList();
            var idsParaRemover = idsHipotecas.Except(idsHipotecaUpdate).ToArray();

            if (idsParaRemover.Any())
            {
                var grausParaRemover = grausHipotecas.Where(q => idsParaRemover.Contains(q.IdHipoteca));
                var intervenientesParaRemover = intervenientes.Where(q => idsParaRemover.Contains(q.IdHipoteca));
                _context.GrausDaHipoteca.RemoveRange(grausParaRemover);
                _context.Intervenientes.RemoveRange(intervenientesParaRemover);
                _context.Hipotecas.RemoveRange(hipotecasExistentes.Where(q => idsParaRemover.Contains(q.Id)));
            }
            
            foreach (var hipoteca in _viewModel.Hipotecas)
            {
                if (hipoteca.Id != 0 && !idsHipotecas.Contains(hipoteca.Id))
                {
                    continue;
                }

                // The four residential flags are cleared on the view model object itself before
                // the entity is built. Only an explicit false triggers this.
                if (hipoteca.Residencial == false)
                {
                    hipoteca.NecessitaHabitaSe = false;
                    hipoteca.PossuiHabitaSe = false;
                    hipoteca.ResidenciaDoTomadorDeCredito = false;
                    hipoteca.UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais = false;
                }
                var hipotecaEntidade = new Hipoteca
                {
                    Id = hipoteca.Id,
                    IdMatricula = hipoteca.IdMatricula,
                    IdProposta = _proposta.Id,
                    IdUsuario = _usuario.Id,
                    Total = hipoteca.Graus.Where(q => q.Liquidado == false).Sum(q => q.Valor),
                    AvaliacaoDoImovel = hipoteca.AvaliacaoDoImovel,
                    Cobertura = hipoteca.Cobertura,
                    Data = _data,
                    Residencial = hipoteca.Residencial,
                    NecessitaHabitaSe = hipoteca.NecessitaHabitaSe,
                    PossuiHabitaSe = hipoteca.PossuiHabitaSe,
                    ResidenciaDoTomadorDeCredito = hipoteca.ResidenciaDoTomadorDeCredito,
                    UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais = hipoteca.UtilizaMaisDeVintePorcentoDeFinsNaoResidenciais,
                    RendaAnualGeradaPeloImovel = hipoteca.RendaAnualGeradaPeloImovel,
                    DispoeDeOutrasRendas = hipoteca.DispoeDeOutrasRendas,
                    TodosGrausDePrecedentesSaoEmFavorDaCooperativa = hipoteca.TodosGrausDePrecedentesSaoEmFavorDaCooperativa,
                    CodigoDoCroqui = hipoteca.CodigoDoCroqui
                };
                _context.Hipotecas.AddOrUpdate(hipotecaEntidade);
                // Only mortgages saved in this loop are recorded, so the grade and interveniente
                // pass below skips the ones ignored above.
                hipotecas.Add(hipoteca, hipotecaEntidade);
            }
            // Saving here gives newly inserted mortgages their generated Ids before grades and
            // intervenientes reference hipoteca.Id.
            _context.SaveChanges();

            foreach (var hipotecaRequest in _viewModel.Hipotecas)
            {
                if (hipotecas.TryGetValue(hipotecaRequest, out var hipoteca))
                {
                    // For a new mortgage, the submitted Id is 0 and no stored grade matches.
                    // Nothing is removed, and every submitted grade with Id 0 is inserted.
                    var grausExistentes = grausHipotecas.Where(q => q.IdHipoteca == hipotecaRequest.Id).ToList();
                    var grausExistentesIdsArray = grausExistentes.Select(q => q.Id).ToArray();
                    var grausRequestIdsArray = hipotecaRequest.Graus.Select(q => q.Id).ToArray();
                    var idsGrauParaRemover = grausExistentesIdsArray.Except(grausRequestIdsArray).ToArray();
                    _context.GrausDaHipoteca.RemoveRange(grausExistentes.Where(q => idsGrauParaRemover.Contains(q.Id)));

                    foreach (var grauDaHipoteca in hipotecaRequest.Graus)
                    {
                        // A grade that carries an Id not belonging to this mortgage is skipped,
                        // not moved.
                        if (grauDaHipoteca.Id != 0 && !grausExistentesIdsArray.Contains(grauDaHipoteca.Id))
                        {
                            continue;
                        }

                        var grauHipoteca = new GrauDaHipoteca
                        {
                            Id = grauDaHipoteca.Id,
                            IdHipoteca = hipoteca.Id,
                            Grau = grauDaHipoteca.Grau,
                            Titulo = grauDaHipoteca.Titulo,
                            Valor = grauDaHipoteca.Valor,
                            Vencimento = grauDaHipoteca.Vencimento,
                            Liquidado = grauDaHipoteca.Liquidado
                        };
                        _context.GrausDaHipoteca.AddOrUpdate(grauHipoteca);
                    }

                    // Intervenientes follow the same rule as grades: stored ones missing from the
                    // request are deleted, Id 0 inserts, and foreign ids are skipped.
                    var intervenientesExistentes = intervenientes.Where(q => q.IdHipoteca == hipotecaRequest.Id).ToList();
                    var intervenientesExistentesIdsArray = intervenientesExistentes.Select(q => q.Id).ToArray();
                    var intervenientesRequestIdsArray = hipotecaRequest.Intervenientes.Select(q => q.Id).ToArray();
                    var idsIntervenienteParaRemover = intervenientesExistentesIdsArray.Except(intervenientesRequestIdsArray).ToArray();
                    _context.Intervenientes.RemoveRange(intervenientesExistentes.Where(q => idsIntervenienteParaRemover.Contains(q.Id)));

                    foreach (var intervenienteRequest in hipotecaRequest.Intervenientes)
                    {
                        if (intervenienteRequest.Id != 0 && !intervenientesExistentesIdsArray.Contains(intervenienteRequest.Id))
                        {
                            continue;
                        }

                        var intervenienteUpdate = new Intervenientes.Interveniente
                        {
                            Id = intervenienteRequest.Id,
                            IdHipoteca = hipoteca.Id,
                            Nome = intervenienteRequest.Nome
                        };
                        _context.Intervenientes.AddOrUpdate(intervenienteUpdate);
                    }


                }

            }

            _context.SaveChanges();
        }

        /// <summary>
        /// Runs only after validation, on the proposal with every field already applied.
        /// </summary>
        private void CalcularCapacidadeDePagamento()
        {
            _salvadorDeCapag.CalcularCapacidadeDePagamento(_proposta);
        }

        /// <summary>
        /// Calls Baixar on both the revenda and the lojista message managers with this proposal's
        /// id, inside the transaction.
        /// </summary>
        private void BaixarMensagens()
        {
            _gerenciadorDeMensagemDaRevenda.Baixar(_proposta.Id);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.Baixar(_proposta.Id);
        }

        private void GerarLog()
        {
            // Logs the proposal id and the analysis version. A new analysis always reports version
            // 1.
            Log.Information("Salvando a análise da sede da proposta {IdProposta} ela está com versão {Versao}", _proposta.Id, _analise.Versao);
        }

        #region " Regras para preencher campos "

        /// <summary>
        /// A technician can be set only when the loan type requests a technical analysis and the
        /// proposal has none yet.
        /// </summary>
        private bool PodePreencherTecnicoAgronomo()
        {
            return _proposta.TipoDeEmprestimo.SolicitarAnaliseTecnica && !_proposta.PossuiAnaliseTecnica();
        }

        private bool PodePreencherQuantidadeDeUnidadeDeMedida()
        {
            if (!_proposta.PossuiTipoDeCulturaOuTipoDeSubcultura())
            {
                return false;
            }

            // The livestock case also requires at least one technical analysis matrícula.
            var preencheCampoParaCriarCorte = _proposta.EhPecuaria() && _proposta.AnalisesTecnicaMatriculas.Any();

            // Unlike the other rules, this one prefers the subculture's culture over the direct
            // culture.
            return preencheCampoParaCriarCorte || (_proposta.TipoDeSubcultura?.TipoDeCultura ?? _proposta.TipoDeCultura).AtividadeAvicola;
        }

        private bool PodePreencherSistemaDeProducao()
        {
            if (!_proposta.PossuiTipoDeCulturaOuTipoDeSubcultura())
            {
                return false;
            }

            // Production systems are excluded for Investimento loans. They also require a culture
            // or subculture.
            return _proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao != Gerais.Enums.TipoDeRecurso.Investimento;
        }

        private bool PodePreencherSafra()
        {
            // Safra requires a non-Investimento loan, a culture or subculture, and the proposal's
            // own SolicitarSafra check.
            return _proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao != Gerais.Enums.TipoDeRecurso.Investimento
                     && _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura()
                     && _proposta.SolicitarSafra();
        }

        private bool PodePreencherRegimeDeCriacao()
        {
            // The regime applies to bovine cultures and requires at least one technical analysis
            // matrícula.
            return _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura()
                    && (_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura?.TipoDeCultura)?.AtividadeBovina == true
                    && _proposta.AnalisesTecnicaMatriculas.Any();
        }

        private bool PodePreencherDadosAgricola()
        {
            // Agricultural data is excluded for Investimento loans, even when the culture is
            // agricultural.
            return _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura()
                    && _proposta.EhAgricola()
                    && _proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao != Gerais.Enums.TipoDeRecurso.Investimento;
        }

        private bool PodePreencherDadosDePecuaria()
        {
            return _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura() && _proposta.EhPecuaria();
        }

        private bool PodePreencherValores()
        {
            // Budget values are allowed only for loan types that do not use a Cédula de Produtor
            // Rural.
            return !_proposta.TipoDeEmprestimo.CedulaDeProdutorRural;
        }

        private bool PodePreencherValorDaColheita()
        {
            return _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura()
                    && _proposta.EhAgricola();
        }

        private bool PodePreencherDataDoPlanejamentoTecnico()
        {
            return _proposta.PossuiTipoDeCulturaOuTipoDeSubcultura()
                   && _proposta.EhPecuaria();
        }

        private bool PodePreencherParcelas()
        {
            // Installments are allowed only for Custeio loans.
            return _proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao == Gerais.Enums.TipoDeRecurso.Custeio;
        }

        /// <summary>
        /// Investimento always allows prazo and carência. Custeio allows them only when Aquisicao
        /// is true, and a null counts as false. Every other resource type disallows them.
        /// </summary>
        private bool PodePreencherPrazoECarencia()
        {
            if (_proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao == Gerais.Enums.TipoDeRecurso.Investimento)
            {
                return true;
            }

            if (_proposta.TipoDeEmprestimo.TipoDeRecursoParaApresentacaoNaContratacao == Gerais.Enums.TipoDeRecurso.Custeio)
            {
                return _analise.Aquisicao.GetValueOrDefault();
            }

            return false;
        }

        private bool PodePreencherTipoDeInstrumentoDeCredito()
        {
            // Allowed when at least one guarantee's type requests a credit instrument. A proposal
            // with no guarantees returns false.
            return _proposta.Garantias.Any(g => g.TipoDeGarantia.SolicitarTipoDeInstrumentoDeCredito);
        }

        #endregion
    }
}
