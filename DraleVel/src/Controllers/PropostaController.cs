/*
 * Drives the proposal screens for listing, creating or editing, deleting, cancelling and sending a
 * proposal to technical analysis. The constructor receives the services and two data contexts.
 * Index and the GET Create build view data from those sources. The POST Create reads the posted
 * form, changes the proposal and its member record, saves through PropostaBLL and then writes
 * history and user messages. State changes go through action objects or PropostaBLL. Each history
 * row is written only after that step returns, and every row carries the timestamp taken when the
 * controller was built.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Avaliacoes;
using ParceiroRural.Domain.Bacens;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.Propostas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Mensageria;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Mvc;
using DraleVel.Componentes;
using DraleVel.Domain.Excecoes;
using DraleVel.Enumeradores;
using TelroZa.BLL;
using TelroZa.BLL.Acoes.AcoesDeAnalises;
using TelroZa.Components;
using TelroZa.Context;
using TelroZa.Domain.Campos;
using PrivatraUtil3;
using IConfiguracoes = ParceiroRural.Domain.Configuracoes.IConfiguracoes;
using Historico = ParceiroRural.Domain.Historicos.Historico;
using Proposta = TelroZa.Context.Proposta;

namespace DraleVel.Controllers
{
    public sealed partial class PropostaController : BaseController
    {
        /// <summary>
        /// Newer context: history rows, lookup lists and dropdown sources are read or written here
        /// and committed with SaveChanges.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Second context, committed with SubmitChanges: users, loan types, members and the member
        /// snapshot keyed by current account are read from it.
        /// </summary>
        private readonly ParceiroRuralDataContext _oldContext;
        private readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;
        private readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagensDaPrePropostaDoLojista;
        private readonly IGeradorDeParecerImpresso _parecerImpresso;
        private readonly IGeradorDeAvaliacoes _geradorDeAvaliacoes;
        private readonly IConfiguracoes _configuracoes;
        private readonly IGeradorDeHistorico _geradorDeHistorico;
        private readonly IApresentadorDeTimeline _apresentadorDeTimeline;
        private readonly IDuplicadorDeProposta _duplicadorDeProposta;
        private readonly SalvadorDeRespostas _salvadorDeRespostas;
        private readonly IGeradorDeDashboard _dashboardParaProposta;
        private readonly IGeradorDeTextoDaAnalise _geradorDeTextoDaAnalise;
        /// <summary>
        /// Taken once in the constructor, so every Historico written by one controller instance
        /// carries the same timestamp, not the moment each row is saved.
        /// </summary>
        private readonly DateTime _data;
        private readonly ISalvadorDeCedulaDoProdutorRural _salvadorDeCedulaDoProdutorRural;
        private readonly IGeradorDeRelatorioDaCedulaDoProdutorRural _geradorDeRelatorioDaCedulaDoProdutorRural;
        private readonly IJobAtualizarBacen _jobAtualizarBacen;
        private readonly IEncaminhadorParaAtualizacaoDeCadastro _encaminhadorParaAtualizacaodeCadastro;
        private readonly ICarregadorDePropostaParaCriacao _carregadorDeProposta;
        private readonly IEnviadorDeEmail _enviadorDeEmail;

        /// <summary>
        /// Key name kept as a constant so every place that stores or reads the message uses the
        /// same string.
        /// </summary>
        private const string ChaveMensagem = "Mensagem";

        /// <summary>
        /// Fixed list of seven production-system categories, kept in this order.
        /// </summary>
        private readonly TipoDeSistemaDeProducao[] _tiposDeSistemaDeProducaoEnum =
        {
            TipoDeSistemaDeProducao.TipoDeAgropecuaria,
            TipoDeSistemaDeProducao.TipoDeIntegracao,
            TipoDeSistemaDeProducao.GraoSemente,
            TipoDeSistemaDeProducao.TipoDeIrrigacao,
            TipoDeSistemaDeProducao.TipoDeCultivo,
            TipoDeSistemaDeProducao.FaseDeProducao,
            TipoDeSistemaDeProducao.TipoDeClima
        };

        public PropostaController(
            ParceiroRuralDataContext oldContext,
            IParceiroRuralContext context,
            IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda,
            IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagensDaPrePropostaDoLojista,
            IGeradorDeParecerImpresso parecerImpresso,
            IGeradorDeAvaliacoes geradorDeAvaliacoes,
            IConfiguracoes configuracoes,
            IDuplicadorDeProposta duplicadorDeProposta,
            SalvadorDeRespostas salvadorDeRespostas,
            IGeradorDeDashboard dashboardParaProposta,
            IApresentadorDeTimeline apresentadorDeTimeline,
            IGeradorDeHistorico geradorDeHistorico,
            ISalvadorDeCedulaDoProdutorRural salvadorDeCedulaDoProdutorRural,
            IGeradorDeRelatorioDaCedulaDoProdutorRural geradorDeRelatorioDaCedulaDoProdutorRural,
            IGeradorDeTextoDaAnalise geradorDeTextoDaAnalise,
            IJobAtualizarBacen jobAtualizarBacen,
            IEncaminhadorParaAtualizacaoDeCadastro encaminhadorParaAtualizacaodeCadastro,
            ICarregadorDePropostaParaCriacao carregadorDeProposta,
            IEnviadorDeEmail enviadorDeEmail
        )
        {
            // Each injected dependency is stored unchanged; none is checked for null here.
            _oldContext = oldContext;
            _context = context;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
            _parecerImpresso = parecerImpresso;
            _geradorDeAvaliacoes = geradorDeAvaliacoes;
            _configuracoes = configuracoes;
            _duplicadorDeProposta = duplicadorDeProposta;
            _salvadorDeRespostas = salvadorDeRespostas;
            _dashboardParaProposta = dashboardParaProposta;
            _apresentadorDeTimeline = apresentadorDeTimeline;
            _geradorDeHistorico = geradorDeHistorico;
            _salvadorDeCedulaDoProdutorRural = salvadorDeCedulaDoProdutorRural;
            _geradorDeRelatorioDaCedulaDoProdutorRural = geradorDeRelatorioDaCedulaDoProdutorRural;
            _geradorDeTextoDaAnalise = geradorDeTextoDaAnalise;
            _gerenciadorDeMensagensDaPrePropostaDoLojista = gerenciadorDeMensagensDaPrePropostaDoLojista;
            _jobAtualizarBacen = jobAtualizarBacen;
            _encaminhadorParaAtualizacaodeCadastro = encaminhadorParaAtualizacaodeCadastro;
            // Captured at construction time; see the field for why this matters when several
            // history rows are added.
            _data = DateTime.Now;
            _carregadorDeProposta = carregadorDeProposta;
            _enviadorDeEmail = enviadorDeEmail;
        }

        // GET: Proposta
        public ActionResult Index()
        {
            // Builds the loan-type and service-unit dropdowns from the full tables, with no
            // exclusion filter applied here.
            var filtroModel = TipoDeEmprestimoHelper.ToDropdown(_context.TiposDeEmprestimo);

            var idUnidade = UnidadeDeAtendimentoHelper.ToDropdown(_context.UnidadesDeAtendimento);
            // Non-deleted subcultures sorted by description, each with its parent IdTipoCultura so
            // the page can narrow them to a chosen culture.
            var idCulturaQuery =
                _context
                    .TiposDeSubcultura
                    .Where(q => !q.Excluido)
                    .OrderBy(t => t.Descricao)
                    .Select(
                        q => new
                        {
                            q.Id,
                            q.IdTipoCultura,
                            Nome = q.Descricao,
                        }
                    )
                    .ToList();

            // Non-deleted cultures sorted by description, sent to the view as TiposDeCultura.
            var idSubCultura =
                _context
                    .TiposDeCultura
                    .Where(q => !q.Excluido)
                    .OrderBy(t => t.Descricao)
                    .Select(
                        q => new DropdownViewModel
                        {
                            Id = q.Id,
                            Nome = q.Descricao
                        }
                    )
                    .ToList();

            // Saved dashboard filters of the current user, flattened to group, filter, text and id
            // for the page; this is deferred and runs when ViewBag.Json is serialized.
            var filtroDashboard =
                _dashboardParaProposta.ListarFiltros(Usuario.Id)
                    .Select(
                        q => new
                        {
                            Grupo = q.Grupo(),
                            Filtro = q.Filtro(),
                            Texto = q.Texto(),
                            Id = q.Id,
                        }
                    );

            // Search text and the selected filter id come from the query string; IdFiltro is given
            // 0 as its fallback.
            var search = Request.QueryString["Search"];
            var idFiltro = IronBug.Helpers.IntHelper.ToInt(Request.QueryString["IdFiltro"], 0);

            var status = IronBug.Helpers.EnumHelper.ToViewModel<StatusDaProposta>();
            var nullableBoolean = IronBug.Helpers.EnumHelper.ToViewModel<TipoDeFiltroNullBoolean>();
            // All page data goes to the client as one anonymous object, so the property names here
            // must match what the view script reads.
            ViewBag.Json = new
            {
                filtroEmprestimo = filtroModel,
                filtroUnidade = idUnidade,
                Usuario = Usuario,
                search = search,
                idFiltro = idFiltro,
                filtroDashboard = filtroDashboard,
                Status = status,
                TiposDeSubculturaComId = idCulturaQuery,
                TiposDeCultura = idSubCultura,
                TipoDeFiltroNullBoolean = nullableBoolean,

            };

            return View();
        }


        /// <summary>
        /// Opens a proposal for editing, or a blank one when id is 0; the optional renewal,
        /// reseller and retailer pre-proposal ids from the query string are passed to the loader,
        /// and each becomes null when absent.
        /// </summary>
        [HttpGet]
        public ActionResult Create(int id = 0)
        {
            var idRenovacaoSimplificada = Request.QueryString["IdRenovacaoSimplificada"].ToIntOrNull();
            var idRevenda = Request.QueryString["idRevenda"].ToIntOrNull();
            var idPrePropostaDoLojista = Request.QueryString["IdPrePropostaDoLojista"].ToIntOrNull();
            var response =
                _carregadorDeProposta
                .Carregar(
                    Usuario,
                    id,
                    idRenovacaoSimplificada,
                    idRevenda,
                    idPrePropostaDoLojista
                );

            // Proposals flagged for the new flow are edited in the NovaProposta controller, so
            // this view is skipped for them.
            if (response.Proposta.FluxoNovo)
            {
                return RedirectToAction(
                    "Editar",
                    "NovaProposta",
                    new
                    {
                        id = response.Proposta.Id,
                    }
                );
            }

            // The view gets the proposal as its model and the whole response bundle through
            // ViewBag.ViewModel.
            var viewModel =
                new
                {
                    response.Proposta,
                    response.Enums,
                    response.Dropdowns,
                    response.Configuracoes,
                    response.PalavrasChavesDosAnexosNecessarios,
                    response.Unidades
                };

            ViewBag.VersaoFormatada = response.VersaoFormatada;
            ViewBag.Instrucoes = response.Instrucoes;
            ViewBag.ViewModel = viewModel;

            return View(viewModel.Proposta);
        }

        [HttpPost]
        public async Task<ActionResult> Create(Proposta proposta)
        {
            // Id as posted, before saving; 0 means a new proposal and selects the PropostaAberta
            // history and the first-save message further down.
            var id = proposta.Id;
            try
            {
                // First throws if the session user is missing from the table; that exception is
                // not an ExpectedException and is not caught below.
                var usuarioComMaisCampos =
                    _oldContext.Usuarios.First(q => q.Id == Usuario.Id);

                PropostaBLL.ValidarCriacaoProposta(usuarioComMaisCampos);

                // Decides whether to reopen the edit page after saving or go to the dashboard;
                // true is passed as the fallback value.
                var recarregarPagina =
                    Request
                        .Form["recarregarPagina"]
                        .ToBoolean(true);

                // Fields that model binding does not set directly are copied from the form;
                // VerifcouPreAprovado is always forced to true on save.
                proposta.JustificativaSerasa = Request.Form["JustificativaSerasa"].ToStringOrDefault("");
                proposta.Valor = Request.Form["Valor"].ToDecimal(0);
                proposta.ForcarAlteracaoTipoEmprestimo(Request.Form["IdTipoEmprestimo"].ToInt32());
                proposta.VerifcouPreAprovado = true;
                proposta.PularFaseDoTecnico = Request.Form["PularFaseDoTecnico"].ToBoolean();
                proposta.SeguroTranquilidadeFinanceira = Request.Form["SeguroTranquilidade"].To(1);

                var idRevenda = Request.Form["IdRevenda"].ToInt32(0);
                var idPrePropostaDoLojista = Request.Form["IdPrePropostaDoLojista"].ToInt32(0);
                var idRenovacaoSimplificada = Request.Form["IdRenovacaoSimplificada"].ToInt32(0);
                // Attachment processing runs before the save and is waited on synchronously; its
                // Erros value decides which message is shown later.
                var anexosResponse = RecuperarAnexos(proposta.Id, proposta.IdAssociado).Result;

                var tipoEmprestimo = _oldContext.TipoEmprestimos.First(q => q.Id == proposta.IdTipoEmprestimo);

                // For loan types whose TipoDeRecurso is 2 both coverage flags are forced to false
                // whatever the form says; otherwise they keep the posted nullable values.
                if (tipoEmprestimo.TipoDeRecurso == 2)
                {
                    proposta.TemProtec = false;
                    proposta.TemSeguroOuProagro = false;
                }
                else
                {
                    proposta.TemProtec = Request.Form["TemProtec"].To<bool?>();
                    proposta.TemSeguroOuProagro = Request.Form["TemSeguroOuProagro"].To<bool?>();
                }

                proposta.IdColaborador = Usuario.Id;
                // Pre-approval and payment-capacity data are built from the same request, and
                // capacity also depends on the loan type and the pre-approval.
                var preAprovado = PreAprovadoRequestHelper.PreAprovado(Request, proposta.Valor);
                var capacidade = CapacidadeDePagamentoRequestHelper.CapacidadeDePagamento(Request, tipoEmprestimo, preAprovado);


                // The amount to finance is never left below the proposal value, e.g.
                // ValorAFinanciar 80000 with Valor 100000 becomes 100000; a higher amount is kept.
                if (capacidade != null && capacidade.ValorAFinanciar < proposta.Valor)
                    capacidade.ValorAFinanciar = proposta.Valor;

                var tipoDeAssinatura = Request.Form["TipoDeAssinatura"].To(1);

                var associado =
                    _oldContext.Associados.FirstOrDefault(
                        q => q.Id == proposta.IdAssociado
                    );

                // The signature type is committed on the member at once, so it stays stored even
                // if the save below throws.
                if (associado != null)
                {
                    associado.TipoDeAssinatura = tipoDeAssinatura;
                    _oldContext.SubmitChanges();

                    // The member is matched to the snapshot table by current account; when a match
                    // exists its Risco replaces the posted value.
                    var associadoNoMundoAtual =
                        _oldContext
                            .AssociadoMundoAtuals
                            .FirstOrDefault(
                                q => q.ContaCorrente == associado.ContaCorrente
                            );

                    if (associadoNoMundoAtual != null)
                    {
                        proposta.Risco = associadoNoMundoAtual.Risco;
                    }
                }

                // String lengths are checked on all three entities before anything is sent to
                // PropostaBLL.Salvar.
                proposta.ValidateStringLengthsOnEntity();
                capacidade.ValidateStringLengthsOnEntity();
                preAprovado.ValidateStringLengthsOnEntity();



                // Saves the proposal with attachments, justifications, capacity, pre-approval and
                // the origin ids; an id of 0 is passed when an origin field is absent.
                await PropostaBLL.Salvar(
                    proposta,
                    anexosResponse.Anexos,
                    usuarioComMaisCampos,
                    RecuperaJustificativas(),
                    capacidade,
                    preAprovado,
                    idRevenda,
                    idRenovacaoSimplificada,
                    idPrePropostaDoLojista
                );
                // Both message managers are called with the id captured before the save.
                _gerenciadorDeMensagemDaRevenda.Baixar(id);
                _gerenciadorDeMensagensDaPrePropostaDoLojista.Baixar(id);

                // Reload or attachment errors: a new proposal gets its opening history row and a
                // prompt to attach files; an existing one shows only the attachment errors, if
                // any.
                if (recarregarPagina || anexosResponse.Erros != null)
                {
                    if (id == 0)
                    {
                        // Added only for proposals created in this request; proposta.Id is read
                        // after the save.
                        _context.Historicos.Add(new Historico
                        {
                            IdProposta = proposta.Id,
                            Data = _data,
                            IdUsuario = Usuario.Id,
                            AcaoDaProposta = AcaoDaProposta.PropostaAberta
                        });
                        _context.SaveChanges();

                        MensagemInformacao("Sua proposta está pronta para anexar os arquivos necessários");
                    }
                    else
                    {
                        if (anexosResponse.Erros != null)
                            MensagemErro(anexosResponse.Erros);
                    }
                }
                else
                {
                    // Without reload and without attachment errors, the user gets the proposal
                    // code for follow-up.
                    MensagemInformacao(
                        $"Sua proposta foi salva com sucesso!<br/>" +
                        $"O código para acompanhamento dela é {proposta.Id}"
                    );
                }

                // Reopens the edit page with the saved id, so a new proposal comes back in edit
                // mode.
                if (recarregarPagina)
                    return RedirectToAction("Create", new {id = proposta.Id});

                return RedirecionarParaDashboard();
            }
            catch (ExpectedException e)
            {
                // Only ExpectedException is turned into a message; the redirect uses the posted
                // id, so a failed new proposal reopens a blank form.
                MensagemErro(e);
                return RedirectToAction("Create", new { id });
            }
        }

        /// <summary>
        /// Runs the delete action by id and returns Json() instead of a redirect.
        /// </summary>
        public async Task<ActionResult> _Delete(int id)
        {
            await ExecutarAcao<AcaoExcluirProposta>(id);
            MensagemInformacao("Proposta excluída com sucesso!");

            return Json();
        }

        /// <summary>
        /// The cancellation history row is added only if the action returns without throwing; an
        /// ExpectedException skips it and shows the error, and both paths end on the dashboard.
        /// </summary>
        public async Task<ActionResult> Cancelar(int id)
        {
            try
            {
                await ExecutarAcao<AcaoCancelarProposta>(id);
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    Data = _data,
                    IdUsuario = Usuario.Id,
                    AcaoDaProposta = AcaoDaProposta.PropostaCancelada
                });
                _context.SaveChanges();

                MensagemInformacao("A proposta foi cancelada com sucesso!");
            }
            catch (ExpectedException e)
            {
                this.MensagemErro(e);
            }

            return RedirecionarParaDashboard();
        }

        /// <summary>
        /// Same steps as Cancelar, but returns Json() and does not catch exceptions, so any failure
        /// from the action reaches the caller.
        /// </summary>
        public async Task<ActionResult> _Cancelar(int id)
        {
            await ExecutarAcao<AcaoCancelarProposta>(id);
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaCancelada
            });
            _context.SaveChanges();
            MensagemInformacao("A proposta foi cancelada com sucesso!");

            return Json();
        }

        public async Task<ActionResult> _EncaminhaAreaTecnica(int id)
        {
            // This action is built directly with the full user row instead of going through
            // ExecutarAcao.
            var usuarioComMaisCampos = _oldContext.Usuarios.First(q => q.Id == Usuario.Id);
            await new AcaoEncaminharParaAnaliseTecnica(id, usuarioComMaisCampos).ExecutarAsync();

            // History is recorded only after the move to technical analysis has completed.
            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = _data,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAnaliseTecnica
            });

            _context.SaveChanges();
            MensagemInformacao("A proposta foi encaminhada para Análise da ASTEC com sucesso!");
            // Reseller and retailer pre-proposal messages are sent only after the history row has
            // been committed.
            _gerenciadorDeMensagemDaRevenda.EnviarComProposta(id);
            _gerenciadorDeMensagensDaPrePropostaDoLojista.EnviarComProposta(id);
            return Json();
        }
    }
}
