/*
 * Exposes the HTTP API for rural credit proposals: a filtered, paginated listing, edits to
 * individual fields, and the moves between workflow stages. Most state changes are handed to
 * injected single-purpose services that return a success flag plus an error text, which each
 * action turns into Success or Error. The remaining actions load the proposal through the shared
 * context, change it, and commit with one SaveChanges. Those actions write either a Historico row,
 * which enters the same commit, or a free-text entry through the log generator after the save.
 * Usuario, the logged-in user from the base controller, supplies the acting user id for every
 * service call and record.
 */
using IronBug.Helpers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Bacens;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.CedulasDeProdutorRural;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Relatorios.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Transactions;
using System.Web.Http;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using ParceiroRural.Domain.ViewModels.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using IronBug.Mappers;

namespace DraleVel.Api
{
    /// <summary>
    /// Every route below sits under api/Propostas. Actions answer through the base controller's
    /// Success and Error helpers, apart from a few that return Ok or NotFound directly.
    /// </summary>
    [RoutePrefix("api/Propostas")]
    public sealed class PropostasController : BaseApiController
    {
        /// <summary>
        /// Shared unit of work: the actions that edit here query and change tracked entities
        /// through it and commit with SaveChanges.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeDashboard _dashboard;
        private readonly ISalvadorDeProposta _salvador;
        private readonly ISalvadorDeCedulaDoProdutorRural _salvadorDeCpr;
        private readonly IEncaminhadorParaAnaliseTecnica _encaminhadorParaAnaliseTecnica;
        private readonly IEncaminhadorParaSureg _encaminhadorParaSureg;
        private readonly IExcluidorDeProposta _excluidorDeProposta;
        private readonly ICanceladorDeProposta _canceladorDeProposta;
        private readonly IBloqueadorDeProposta _bloqueadorDeProposta;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IVinculadorDeAnexoDoRepositorioNaProposta _vinculadorDeAnexoDoRepositorio;
        private readonly IGeradorDeLog _geradorDeLog;
        private readonly IGeradorDeTextoDaAnalise _geradorDeTextoDaAnalise;
        private readonly IDevolvedorParaEdicao _devolvedorParaEdicao;
        private readonly IEncaminhadorParaAnaliseCoordenador _encaminhadorParaAnaliseCoordenador;
        private readonly IEncaminhadorParaAguardandoRegularizacao _encaminhadorParaAguardandoRegularizacao;
        private readonly IEncaminhadorParaDigitacao _encaminhadorParaDigitacao;
        /// <summary>
        /// Performs the dossier receipt step. InformarRecebimentoDossieFisico then records the
        /// matching history entry on the shared context.
        /// </summary>
        private readonly IInformadorDoDossieFisico _informadoDeDossie;
        private readonly IEncaminhadorParaAtualizacaoDeCadastro _encaminhadorParaAtualizacaodeCadastro;
        /// <summary>
        /// Called by AtualizarGrupoEconomico, the only action here that awaits it.
        /// </summary>
        private readonly IAtualizadorDeBacenDosEnvolvidosNaProposta _atualizadorDeGrupoEconomico;
        /// <summary>
        /// Tells a registration-number search apart from a free-text search in List. It matches
        /// when the text starts with M followed by a digit, in either case: "m123" matches, while
        /// "Maria" does not, because its second character is not a digit.
        /// </summary>
        private readonly Regex _regexDeMatricula = new Regex(@"^M\d", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// Receives one collaborator per workflow operation and only stores them. No action calls a
        /// service that was not injected here.
        /// </summary>
        public PropostasController(
            IParceiroRuralContext context,
            IGeradorDeDashboard dashboard,
            ISalvadorDeProposta salvador,
            ISalvadorDeCedulaDoProdutorRural salvadorDeCpr,
            IEncaminhadorParaAnaliseTecnica encaminhadorParaAnaliseTecnica,
            IEncaminhadorParaSureg encaminhadorParaSureg,
            IExcluidorDeProposta excluidorDeProposta,
            ICanceladorDeProposta canceladorDeProposta,
            IBloqueadorDeProposta bloqueadorDeProposta,
            IListadorDeAnexosNecessarios listadorDeAnexosNecessarios,
            IVinculadorDeAnexoDoRepositorioNaProposta vinculadorDeAnexoDoRepositorio,
            IGeradorDeLog geradorDeLog,
            IGeradorDeTextoDaAnalise geradorDeTextoDaAnalise,
            IDevolvedorParaEdicao devolvedorParaEdicao,
            IEncaminhadorParaAnaliseCoordenador encaminhadorParaAnaliseCoordenador,
            IEncaminhadorParaAguardandoRegularizacao encaminhadorParaAguardandoRegularizacao,
            IEncaminhadorParaDigitacao encaminhadorParaDigitacao,
            IInformadorDoDossieFisico informadoDeDossie,
            IEncaminhadorParaAtualizacaoDeCadastro encaminhadorParaAtualizacaodeCadastro,
            IAtualizadorDeBacenDosEnvolvidosNaProposta atualizadorDeGrupoEconomico)
        {
            _context = context;
            _dashboard = dashboard;
            _salvador = salvador;
            _salvadorDeCpr = salvadorDeCpr;
            _encaminhadorParaAnaliseTecnica = encaminhadorParaAnaliseTecnica;
            _encaminhadorParaSureg = encaminhadorParaSureg;
            _excluidorDeProposta = excluidorDeProposta;
            _canceladorDeProposta = canceladorDeProposta;
            _bloqueadorDeProposta = bloqueadorDeProposta;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _vinculadorDeAnexoDoRepositorio = vinculadorDeAnexoDoRepositorio;
            _geradorDeLog = geradorDeLog;
            _geradorDeTextoDaAnalise = geradorDeTextoDaAnalise;
            _devolvedorParaEdicao = devolvedorParaEdicao;
            _encaminhadorParaAnaliseCoordenador = encaminhadorParaAnaliseCoordenador;
            _encaminhadorParaAguardandoRegularizacao = encaminhadorParaAguardandoRegularizacao;
            _encaminhadorParaDigitacao = encaminhadorParaDigitacao;
            _informadoDeDossie = informadoDeDossie;
            _encaminhadorParaAtualizacaodeCadastro = encaminhadorParaAtualizacaodeCadastro;
            _atualizadorDeGrupoEconomico = atualizadorDeGrupoEconomico;
        }

        /// <summary>
        /// Returns one page of proposals under the user's chosen dashboard filter, narrowed by the
        /// optional criteria in the query string, together with the total count of matching rows.
        /// </summary>
        [HttpGet, Route]
        public IHttpActionResult List([FromUri] PropostaQueryFilter filter)
        {
            // Only the filters the dashboard gives the current user can be applied. A filter id
            // the user does not have cannot be chosen.
            var filtros = _dashboard.ListarFiltros(Usuario.Id);

            // If IdFiltro is missing or unknown, the user's first filter is used. If the user has
            // no filters at all, the action returns an empty Success with no list.
            var filtroDeProposta = filtros.FirstOrDefault(q => q.Id == filter.IdFiltro) ?? filtros.FirstOrDefault();
            if (filtroDeProposta == null) return Success();

            // The read uses AsNoTracking because nothing is saved. The Includes load every
            // navigation that PropostaListViewModel.Converter reads for each row. The dashboard
            // filter's predicate is the base condition, and every optional criterion below is
            // ANDed onto it.
            var proposta = _context.Propostas.AsNoTracking()
                .Include(q => q.Associado)
                .Include(q => q.UnidadeDeAtendimento)
                .Include(q => q.Colaborador)
                .Include(q => q.Colaborador.Usuario)
                .Include(q => q.TecnicoAgronomo.Usuario)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.TipoDeCultura)
                .Include(q => q.AnaliseSureg)
                .Include(q => q.AnaliseSureg.Colaborador.Usuario)
                .Include(q => q.AnaliseTecnica)
                .Include(q => q.AnaliseCelulaDigitacao)
                .Include(q => q.DadosDaProposta)
                .Include(q => q.Kit)
                .Include(q => q.SeguroProagro)
                .Where(filtroDeProposta.Predicate());

            if (filter.Ativo != null && filter.Ativo != TipoDeFiltroNullBoolean.Todos)
            {
                var prioridade = filter.Ativo == TipoDeFiltroNullBoolean.Sim;
                proposta = proposta.Where(q => q.Prioridade == prioridade);
            }

            if (filter.IdTipoDeEmprestimo != null)
                proposta = proposta.Where(q => q.IdTipoEmprestimo == filter.IdTipoDeEmprestimo);

            // A culture can be set directly on the proposal or reached through its subculture, so
            // either path counts as a match.
            if (filter.IdTipoDeCultura != null)
                proposta = proposta.Where(q => q.TipoDeSubcultura.IdTipoCultura == filter.IdTipoDeCultura || q.IdTipoDeCultura == filter.IdTipoDeCultura);

            if (filter.IdUnidadeDeAtendimento != null)
                proposta = proposta.Where(q => q.IdUnidadeAtendimento == filter.IdUnidadeDeAtendimento);

            if (filter.IdSubcultura != null)
                proposta = proposta.Where(q => q.IdTipoSubcultura == filter.IdSubcultura);

            // IdCultura is compared with the subculture's culture id and also with
            // IdTipoDeCultivar.
            if (filter.IdCultura != null)
                proposta = proposta.Where(q => q.TipoDeSubcultura.IdTipoCultura == filter.IdCultura || q.IdTipoDeCultivar == filter.IdCultura);

            // The creator and analyst filters use Contains on user names, so any part of a name
            // matches.
            if (!String.IsNullOrWhiteSpace(filter.Criador))
                proposta = proposta.Where(q => q.Colaborador.Usuario.Nome.Contains(filter.Criador));

            if (!String.IsNullOrWhiteSpace(filter.UsuarioAnalista))
                proposta = proposta.Where(q => q.AnaliseSureg.Colaborador.Usuario.Nome.Contains(filter.UsuarioAnalista));

            if (!String.IsNullOrWhiteSpace(filter.Search))
            {
                // A registration search strips the letters and compares the rest exactly with
                // Matricula.Numero on the proposal's technical-analysis registrations. "M123"
                // becomes "123". Replace removes every M, not only the first, and the change stays
                // on the filter object.
                if (filter.Search.ToUpper().StartsWith("M") && _regexDeMatricula.IsMatch(filter.Search))
                {
                    filter.Search = filter.Search.ToUpper().Replace("M", "");
                    proposta = proposta.Where(q => q.AnalisesTecnicaMatriculas.Any() && q.AnalisesTecnicaMatriculas.Any(a => filter.Search == a.Matricula.Numero));
                }
                else
                    proposta = proposta
                        .Where(q => q.Id.ToString() == filter.Search
                        || q.Associado.Nome.Contains(filter.Search)
                        || q.Associado.Documento == filter.Search
                        || q.Associado.ContaCorrente == filter.Search
                        || q.AnaliseCelulaDigitacao.NumeroCedulaSiac == filter.Search);
            }

            // When the dashboard filter defines an ordering, it replaces the filter's Predicate
            // before Paginate reads the filter.
            if (filtroDeProposta.OrderBy() != null)
                filter.Predicate = filtroDeProposta.OrderBy();

            // Paginate works from the filter's paging settings. DataDoUltimoStatus is then added
            // as a sorter field on the paged query. Total holds the count of matches, not the size
            // of the current page.
            var queryPaginada = proposta.Paginate(filter);
            queryPaginada.AddSorterField(q => q.DataDoUltimoStatus);
            var listaDePropostas = queryPaginada.Select(PropostaListViewModel.Converter);

            return Success(new
            {
                ListaDePropostas = listaDePropostas,
                TotalDePropostas = queryPaginada.Total
            });
        }

        /// <summary>
        /// Returns a single proposal converted to the list view model, read without tracking.
        /// </summary>
        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var viewModel = _context.Propostas.AsNoTracking().FirstOrDefault(q => q.Id == id);
            return Success(PropostaListViewModel.Converter(viewModel));
        }

        /// <summary>
        /// Creates or updates a proposal through the save service, which returns a flag and an
        /// error text.
        /// </summary>
        [HttpPost, Route]
        public async Task<IHttpActionResult> Save(PropostaEditadaRequest request)
        {
            var (salvo, erroEmMensagem) = await _salvador.Salvar(request, Usuario.Id);

            if (salvo)
            {
                var sucessoEmMensagem = "Proposta salva com sucesso";
                // New proposals get an extra line telling the user that attachments can now be
                // added. The Id returned is request.Id as it stands after Salvar has run.
                if (request.EhNova)
                    sucessoEmMensagem += "\nSua proposta está pronta para anexar os arquivos necessários";

                return Success(new { request.Id, Message = sucessoEmMensagem });
            }

            return Error(erroEmMensagem);
        }

        /// <summary>
        /// Deletion and the workflow moves below share one shape. The service does the checks and
        /// the change, and on failure its error text becomes the response.
        /// </summary>
        [HttpDelete, Route("{id}")]
        public IHttpActionResult Excluir(int id)
        {
            if (_excluidorDeProposta.Excluir(id, Usuario.Id, out var erroEmMensagem))
                return Success("Proposta excluída com sucesso!");

            return Error(erroEmMensagem);
        }

        [HttpPost, Route("EncaminharParaTecnicoAgronomo/{id}")]
        public IHttpActionResult EncaminharParaTecnicoAgronomo(int id)
        {
            if (_encaminhadorParaAnaliseTecnica.Encaminhar(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi encaminhada para Análise Técnica com sucesso!");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("EncaminharParaSureg/{id}")]
        public IHttpActionResult EncaminharParaSureg(int id)
        {
            var (encaminhada, mensagemEmErro) = _encaminhadorParaSureg.Encaminhar(id, Usuario.Id);
            if (encaminhada)
                return Success("A proposta foi encaminhada para célula analista/sede com sucesso!");

            return Error(mensagemEmErro);
        }

        /// <summary>
        /// Checkin releases the proposal (Liberar) and Checkout locks it (Bloquear). The route
        /// names and the service method names are paired this way round.
        /// </summary>
        [HttpPost, Route("Checkin/{id}")]
        public IHttpActionResult Checkin(int id)
        {
            if (_bloqueadorDeProposta.Liberar(id, Usuario.Id, out var mensagemEmErro))
                return Success("Proposta liberada com sucesso");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("Checkout/{id}")]
        public IHttpActionResult Checkout(int id)
        {
            if (_bloqueadorDeProposta.Bloquear(id, Usuario.Id, out var mensagemEmErro))
                return Success("Proposta bloqueada com sucesso!");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("DevolverParaEdicao/{id}")]
        public IHttpActionResult DevolverParaEdicao(int id)
        {
            if (_devolvedorParaEdicao.Devolver(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi devolvida para Gerente / Criador com sucesso!");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("EncaminharParaAnaliseCoordenador/{id}")]
        public IHttpActionResult EncaminharParaAnaliseCoordenador(int id)
        {
            if (_encaminhadorParaAnaliseCoordenador.Encaminhar(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi encaminhada para alçada coordenador com sucesso!");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("EncaminharParaAtualizacaoDeCadastro/{id}")]
        public IHttpActionResult EncaminharParaAtualizacaoDeCadastro(int id)
        {
            if (_encaminhadorParaAtualizacaodeCadastro.Encaminhar(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi encaminhada para atualização de cadastro com sucesso!");

            return Error(mensagemEmErro);
        }

        [HttpPost, Route("EncaminharParaAguardandoRegularizacao/{id}")]
        public IHttpActionResult EncaminharParaAguardandoRegularizacao(int id)
        {
            if (_encaminhadorParaAguardandoRegularizacao.Encaminhar(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi encaminhada para regularização de pendências!");

            return Error(mensagemEmErro);
        }

        /// <summary>
        /// Approval is carried out by the service that forwards the proposal to the typing stage.
        /// </summary>
        [HttpPost, Route("Aprovar/{id}")]
        public IHttpActionResult Aprovar(int id)
        {
            if (_encaminhadorParaDigitacao.Encaminhar(id, Usuario.Id, out var mensagemEmErro))
                return Success("Proposta aprovada e encaminhada para cadastramento da operação!");

            return Error(mensagemEmErro);
        }

        /// <summary>
        /// Brings an inactive proposal back by clearing DataDeInatividade. The route is registered
        /// as GET even though the action writes data.
        /// </summary>
        [HttpGet, Route("RetormarDaInatividade/{id}")]
        public IHttpActionResult RetormarDaInatividade(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            proposta.DataDeInatividade = null;
            // DataDoUltimoStatus is refreshed so the proposal reads as recently moved. The
            // Historico row below is committed by the same SaveChanges as this change.
            proposta.DataDoUltimoStatus = DateTime.Now;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaRetomadaDaInatividade
            });

            _context.SaveChanges();

            return Success("Proposta retomada com sucesso");
        }

        /// <summary>
        /// Parks a proposal in an awaiting-adjustments status and records the previous status, so
        /// RetomarDoAjuste can restore it later.
        /// </summary>
        [HttpPost, Route("EncaminharParaAguardandoAjustes")]
        public IHttpActionResult EncaminharParaAguardandoAjustes([FromBody] PropostaListViewModel listViewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == listViewModel.Id);

            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var statusesAguardandoAjuste = StatusDaPropostaAgrupado.AguardandoAjustes;
            // A proposal that is already awaiting adjustments is left untouched and the call still
            // returns Success, so repeating the request changes nothing.
            if (statusesAguardandoAjuste.Contains(proposta.Status))
                return Success();

            // The stage decides the waiting status. A status in the AnaliseSureg group becomes
            // AguardandoAjustesDaAnalise, and any other status becomes
            // AguardandoAjustesDaContratacao.
            var novoStatus = StatusDaPropostaAgrupado.AnaliseSureg.Contains(proposta.Status)
                ? StatusDaProposta.AguardandoAjustesDaAnalise
                : StatusDaProposta.AguardandoAjustesDaContratacao;

            var usuario = Usuario;
            proposta.DataDeEnvioParaAjuste = DateTime.Now;
            proposta.PrazoDoAjuste = listViewModel.PrazoDoAjuste;
            proposta.DevolverAutomaticamenteParaAgencia = listViewModel.DevolverAutomaticamenteParaAgencia;
            proposta.IdColaboradorQueEnviouParaAjuste = usuario.Id;
            // StatusAnterior has to be copied before Status is overwritten. Swapping these two
            // lines would store the new status as the previous one and make the restore a no-op.
            proposta.StatusAnterior = proposta.Status;
            proposta.Status = novoStatus;
            proposta.DataDoUltimoStatus = DateTime.Now;

            // The history action mirrors the chosen waiting status, so the audit trail shows which
            // stage sent the proposal back.
            _context.Historicos.Add(new Historico
            {
                IdProposta = listViewModel.Id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = novoStatus == StatusDaProposta.AguardandoAjustesDaAnalise ? AcaoDaProposta.AguardandoAjustesDaAnalise : AcaoDaProposta.AguardandoAjustesDaContratacao
            });

            _context.SaveChanges();

            return Success("A proposta foi encaminhada para aguardando ajustes");
        }

        /// <summary>
        /// Undoes EncaminharParaAguardandoAjustes by restoring StatusAnterior. A proposal that is
        /// not awaiting adjustments gets a Success with no change.
        /// </summary>
        [HttpGet, Route("RetomarDoAjuste/{id}")]
        public IHttpActionResult RetomarDoAjuste(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var statusesAguardandoAjuste = StatusDaPropostaAgrupado.AguardandoAjustes;
            if (!statusesAguardandoAjuste.Contains(proposta.Status))
                return Success();

            // Without a stored previous status there is nothing to restore, so this case returns
            // an error and nothing is saved.
            if (proposta.StatusAnterior == null)
                return Error("Essa proposta não tem um status anterior");

            // The adjustment bookkeeping is cleared so a later send-back starts fresh.
            // DataDeEnvioParaAjuste and DevolverAutomaticamenteParaAgencia are not reset here.
            proposta.Status = proposta.StatusAnterior.Value;
            proposta.IdColaboradorQueEnviouParaAjuste = null;
            proposta.StatusAnterior = null;
            proposta.PrazoDoAjuste = null;
            proposta.DataDoUltimoStatus = DateTime.Now;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                Data = DateTime.Now,
                IdUsuario = Usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaRetomadaDoAjuste
            });

            _context.SaveChanges();

            return Success("A proposta foi retomada do status aguardando ajustes");
        }

        [HttpPost, Route("Cancelar/{id}")]
        public IHttpActionResult Cancelar(int id)
        {
            if (_canceladorDeProposta.Cancelar(id, Usuario.Id, out var mensagemEmErro))
                return Success("A proposta foi cancelada com sucesso!");

            return Error(mensagemEmErro);
        }

        /// <summary>
        /// Changes the loan type and re-validates the link to the rural producer note as one unit
        /// of work.
        /// </summary>
        [HttpPost, Route("AtualizarTipoDeEmprestimo")]
        public IHttpActionResult AtualizarTipoDeEmprestimo([FromBody] PropostaViewModel viewModel)
        {
            var proposta = _context.Propostas.Find(viewModel.Id);
            if (proposta == null)
                return NotFound();

            // The old type id is captured before the change so the log can show both values.
            var emprestimoAntigo = proposta.IdTipoEmprestimo;
            var emprestimo = _context.TiposDeEmprestimo.Find(viewModel.IdTipoEmprestimo);

            // The save and the log call share a transaction scope. If anything throws before
            // Complete, disposing the scope rolls the save back.
            using (var transaction = new TransactionScope())
            {
                // Both the foreign key and the navigation are set, so ValidarVinculo sees the new
                // loan type on the entity it receives.
                proposta.IdTipoEmprestimo = emprestimo.Id;
                proposta.TipoDeEmprestimo = emprestimo;
                _salvadorDeCpr.ValidarVinculo(proposta);

                _context.SaveChanges();

                _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o tipo de emprestimo da proposta {proposta.Id} de {emprestimoAntigo} para {proposta.IdTipoEmprestimo}");

                transaction.Complete();
            }

            return Success("Linha de crédito atualizada com sucesso!");
        }

        /// <summary>
        /// Overwrites the status with whatever the client sends. No workflow rules are applied and
        /// no Historico row is written; only a log entry records the change.
        /// </summary>
        [HttpPost, Route("AtualizarStatus")]
        public IHttpActionResult AtualizarStatus([FromBody] PropostaListViewModel viewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == viewModel.Id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var statusAntigo = proposta.Status;
            proposta.Status = viewModel.Status;
            // DataCancelado is stamped when the new status is Cancelado and cleared for any other
            // status, so reopening a cancelled proposal also removes its cancellation date.
            proposta.DataCancelado = viewModel.Status == StatusDaProposta.Cancelado ? DateTime.Now : (DateTime?)null;
            _context.Propostas.AddOrUpdate(proposta);
            _context.SaveChanges();

            _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o status da proposta {proposta.Id} de {statusAntigo.DisplayName()} para {proposta.Status.DisplayName()}");

            return Success("Proposta salva com sucesso");
        }

        /// <summary>
        /// Edits the SIAC note number and due date on the proposal's typing-cell analysis.
        /// </summary>
        [HttpPost, Route("AtualizarCedulaSiac")]
        public IHttpActionResult AtualizarCedulaSiac([FromBody] PropostaViewModel viewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == viewModel.Id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var analiseDaCelula = proposta.AnaliseCelulaDigitacao;
            // The previous number is read before it is overwritten so the log entry can show the
            // change.
            var numeroCedulaSiacAntigo = analiseDaCelula.NumeroCedulaSiac;
            analiseDaCelula.NumeroCedulaSiac = viewModel.NumeroCedulaSiac;
            analiseDaCelula.VencimentoCedulaSiac = viewModel.VencimentoCedulaSiac;

            _context.AnalisesCelulaDigitacao.AddOrUpdate(analiseDaCelula);
            _context.SaveChanges();
            _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o número da cédula SIAC da proposta {proposta.Id} de {numeroCedulaSiacAntigo} para {analiseDaCelula.NumeroCedulaSiac}");
            return Success("Número da Cédula atualizado com sucesso");
        }

        /// <summary>
        /// Reassigns the proposal to another associate. Unlike the other field edits, this one
        /// writes neither a log nor a history entry.
        /// </summary>
        [HttpPost, Route("AtualizarAssociado")]
        public IHttpActionResult AtualizarAssociado([FromBody] PropostaListViewModel viewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == viewModel.Id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            proposta.IdAssociado = viewModel.IdAssociado;

            _context.Propostas.AddOrUpdate(proposta);
            _context.SaveChanges();
            return Success("Proposta salva com sucesso");
        }

        /// <summary>
        /// Changes the loan type and rebuilds the analysis's financed-object text to match the new
        /// type.
        /// </summary>
        [HttpPost, Route("AlterarTipoDeEmprestimo")]
        public IHttpActionResult AlterarTipoDeEmprestimo([FromBody] PropostaViewModel viewModel)
        {
            // The Includes load the cultures and each registration's city, plus the city of its
            // registry office, because the text built below reads them.
            var proposta = _context.Propostas
                .Include(q => q.CedulaDoProdutorRural)
                .Include(q => q.CedulaDoProdutorRural.TipoDeCultura)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.AnalisesTecnicaMatriculas.Select(ata => ata.Matricula.Cidade))
                .Include(q => q.AnalisesTecnicaMatriculas.Select(ata => ata.Matricula.Oficio.Cidade))
                .FirstOrDefault(q => q.Id == viewModel.Id);

            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            // First throws when the proposal has no SUREG analysis, so that case ends in an
            // exception rather than an Error response.
            var analiseSureg = _context.AnalisesSureg.First(q => q.IdProposta == proposta.Id);

            var emprestimoAntigo = proposta.TipoDeEmprestimo;
            var emprestimoNovo = _context.TiposDeEmprestimo.First(q => q.Id == viewModel.IdTipoEmprestimo);

            proposta.IdTipoEmprestimo = viewModel.IdTipoEmprestimo;

            // Atualiza o ObjetoFinanciado
            var tipoEmprestimo = _context.TiposDeEmprestimo.First(q => q.Id == viewModel.IdTipoEmprestimo);
            // The harvest appears in the text only when one is filled in, as a suffix in the form
            // ", safra X".
            var safra = "";
            if (proposta.DadosDaProposta != null && !String.IsNullOrWhiteSpace(proposta.DadosDaProposta.Safra))
                safra = ", safra " + proposta.DadosDaProposta.Safra;

            Serilog.Log.Information("Solicitação para alterar a proposta {IdProposta}", viewModel.Id);
            Serilog.Log.Information("Foram achadas as AnaliseTecnicaMatriculas: {Ids}", proposta.AnalisesTecnicaMatriculas.Select(q => q.Id).ToArray());

            // The culture set directly on the proposal takes priority over the one reached through
            // its subculture. If neither is set, ObjetoFinanciado is stored as an empty string.
            var tipoDeProposta = proposta.TipoDeCultura ?? proposta.TipoDeSubcultura?.TipoDeCultura;

            var objetoFinanciado = "";
            if (tipoDeProposta != null)
            {
                // The city list uses the registration's own city and falls back to its registry
                // office's city. The last ", " becomes " e ": "município de A/SP, município de
                // B/MG" becomes "município de A/SP e município de B/MG". A single city has no
                // comma and stays unchanged.
                var municipios = String.Join(", ", proposta.AnalisesTecnicaMatriculas.Select(q => q.Matricula.Cidade ?? q.Matricula.Oficio.Cidade).Select(cidade => $"município de {cidade.Nome}/{cidade.Uf}"));
                if (municipios.LastIndexOf(',') > -1)
                    municipios = municipios.ReplaceLastOccurance(",", " e");

                var pecuaria = tipoDeProposta.Pecuaria;
                // The financed area is the sum over all registrations. For livestock it is cut to
                // a whole number, so 12.7 gives "12". Otherwise it is formatted with two decimals
                // in the current culture, so 12.5 gives "12.50" or "12,50".
                var area = proposta.AnalisesTecnicaMatriculas.Sum(q => q.AreaFinanciada);
                var areaTexto = pecuaria ? ((int)area).ToString() : area.ToString("n2");
                var areaSendoCultivada = tipoDeProposta.Agricola ? "ser cultivado" : "serem alocados";

                // Loan types whose description contains "investimento" or "custeio" are reduced to
                // that single word. Any other description is used lower-cased in full, so "Custeio
                // Agrícola" becomes "Custeio".
                var tipoEmprestimoDescricao = tipoEmprestimo.Descricao.ToLower();
                if (tipoEmprestimoDescricao.Contains("investimento"))
                    tipoEmprestimoDescricao = "Investimento";
                else if (tipoEmprestimoDescricao.Contains("custeio"))
                    tipoEmprestimoDescricao = "Custeio";

                // The assembled text reads as, for example, "Custeio para 12.50 <unit> de
                // <culture>, a ser cultivado no município de A/SP e município de B/MG."
                objetoFinanciado = $"{tipoEmprestimoDescricao} para {areaTexto} {tipoDeProposta.UnidadeMedida} de {tipoDeProposta.Descricao}{safra}, a {areaSendoCultivada} no {municipios}.";
            }

            analiseSureg.ObjetoFinanciado = objetoFinanciado;

            proposta.IdTipoEmprestimo = emprestimoNovo.Id;
            // The link is validated after the type change, and the same SaveChanges commits the
            // proposal and the new analysis text together.
            _salvadorDeCpr.ValidarVinculo(proposta);

            _context.SaveChanges();

            _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o tipo de emprestimo da proposta {proposta.Id} de {emprestimoAntigo.Id} para {proposta.IdTipoEmprestimo}");

            return Success();
        }

        /// <summary>
        /// Lists the required attachment ids for the proposal and keeps only those whose
        /// FluxoAntigo flag is set.
        /// </summary>
        [HttpGet, Route("ListarIdsDosAnexosNecessarios/{id}")]
        public IHttpActionResult ListarIdsDosAnexosNecessarios(int id)
        {
            // The Includes load the guarantees, loan type and technical analysis, which are passed
            // to the attachment list service with the proposal.
            var proposta = _context.Propostas
                .Include(q => q.Garantias)
                .Include(q => q.TipoDeEmprestimo)
                .Include(q => q.AnaliseTecnica)
                .FirstOrDefault(q => q.Id == id);

            var ids = _listadorDeAnexosNecessarios.ParaProposta(proposta)
                .Where(q => q.FluxoAntigo)
                .Select(a => a.Id)
                .ToArray();

            return Ok(ids);
        }

        /// <summary>
        /// Lists the attachments the SUREG analysis needs. An optional loan type id lets the caller
        /// preview the list for a type other than the current one.
        /// </summary>
        [HttpGet, Route("ListarAnexosNecessariosParaAnalise/{id}")]
        public IHttpActionResult ListarAnexosNecessariosParaAnalise(int id, int? idTipoDeEmprestimo = null)
        {
            var proposta = _context.Propostas.Find(id);
            var emprestimoNovo = _context.TiposDeEmprestimo.Find(idTipoDeEmprestimo);

            var anexos = _listadorDeAnexosNecessarios.ParaAnaliseDaPropostaPelaSureg(proposta, emprestimoNovo);
            return Map<AnexoNecessarioListViewModel[]>(anexos);
        }

        /// <summary>
        /// Links an attachment stored in the repository to the proposal. The proposal comes from
        /// the route and the attachment from the query string, and the response is a plain Ok.
        /// </summary>
        [HttpPost, Route("VincularAnexoDoRepositorio/{id}")]
        public IHttpActionResult VincularAnexoDoRepositorio(int id, [FromUri] int idAnexo)
        {
            _vinculadorDeAnexoDoRepositorio.Vincular(id, idAnexo);
            return Ok();
        }

        /// <summary>
        /// The old subculture id is kept so the log records the previous and new values. The
        /// culture edit below follows the same pattern.
        /// </summary>
        [HttpPost, Route("AlterarTipoDeSubcultura")]
        public IHttpActionResult AlterarTipoDeSubcultura([FromBody] PropostaViewModel viewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == viewModel.Id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var subculturaAntiga = proposta.IdTipoSubcultura;
            proposta.IdTipoSubcultura = viewModel.IdTipoSubcultura;
            _context.SaveChanges();

            _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o tipo de subcultura da proposta {proposta.Id} de {subculturaAntiga} para {proposta.IdTipoSubcultura}");

            return Success();
        }

        [HttpPost, Route("AlterarTipoDeCultura")]
        public IHttpActionResult AlterarTipoDeCultura([FromBody] PropostaViewModel viewModel)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == viewModel.Id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            var tipoDeCulturaAntiga = proposta.IdTipoDeCultura;
            proposta.IdTipoDeCultura = viewModel.IdTipoDeCultura;
            _context.SaveChanges();

            _geradorDeLog.Gerar($"O usuário {Usuario.Nome} ({Usuario.Id}) atualizou o tipo de cultura da proposta {proposta.Id} de {tipoDeCulturaAntiga} para {proposta.IdTipoDeCultura}");

            return Success();
        }

        /// <summary>
        /// Returns the generated description of the benefited property.
        /// </summary>
        [HttpGet, Route("GerarDescricaoDoImovelBeneficiado/{id}")]
        public IHttpActionResult GerarDescricaoDoImovelBeneficiado(int id)
        {
            var proposta = _context.Propostas.Find(id);

            var descricao = _geradorDeTextoDaAnalise.GerarDescricaoDoImovelBeneficiado(proposta);

            // The cast passes the text as a data payload, so the object overload of Success is
            // chosen instead of the string overload that the other actions use for messages.
            return Success((object)descricao);
        }

        /// <summary>
        /// Records that the physical dossier was received and adds a matching history entry, both
        /// committed by a single SaveChanges.
        /// </summary>
        [HttpGet, Route("InformarRecebimentoDossieFisico/{id}")]
        public IHttpActionResult InformarRecebimentoDossieFisico(int id)
        {
            try
            {
                // The history time is converted to Brasília time, unlike the other actions, which
                // use DateTime.Now directly.
                var agora = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);

                // The user row is loaded so the dossier service receives a user entity. If the row
                // is missing, First throws and the catch below turns that into an Error.
                var usuarioExiste = _context.Usuarios.First(q => q.Id == Usuario.Id);

                _informadoDeDossie.Informar(id, usuarioExiste);

                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    Data = agora,
                    IdUsuario = Usuario.Id,
                    AcaoDaProposta = AcaoDaProposta.RecebimentoDoDossieFisico
                });

                _context.SaveChanges();

                return Success("Recebimento do dossiê informado com sucesso");
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        /// <summary>
        /// Refreshes the central bank data for the people involved in the proposal and turns any
        /// exception into an Error with its message.
        /// </summary>
        [HttpGet, Route("AtualizarGrupoEconomico/{id}")]
        public async Task<IHttpActionResult> AtualizarGrupoEconomico(int id)
        {
            try
            {
                await _atualizadorDeGrupoEconomico.Atualizar(id);

                return Success();
            }
            catch (Exception e)
            {
                return Error(e.Message);
            }
        }

        /// <summary>
        /// Flips the priority flag on each call, so two calls restore the original value. No
        /// history or log entry is written.
        /// </summary>
        [HttpPost, Route("AlterarPrioridade/{id}")]
        public IHttpActionResult AlterarPrioridade(int id)
        {
            var proposta = _context.Propostas.FirstOrDefault(q => q.Id == id);
            if (proposta == null)
                return Error("Não foi possível achar essa proposta");

            proposta.Prioridade = !proposta.Prioridade;

            _context.SaveChanges();

            return Success();
        }
    }
}
