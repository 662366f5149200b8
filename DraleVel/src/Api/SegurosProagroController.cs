/*
 * Exposes the Web API endpoints for the Proagro insurance record attached to a loan proposal. It
 * reads one record, lists records through dashboard filters and paging, saves through an injected
 * saver, and moves a record through its workflow statuses. Each status action follows the same
 * sequence: load the record and the current user from the shared context, run a validator and
 * return its message on failure, take one timestamp for the new status date, add a Historico row,
 * and save. Five of the "Devolver" actions also call the history generator and save inside one
 * TransactionScope. Entity changes stay pending in the single context until its SaveChanges call.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.Proagros;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;
using ParceiroRural.Domain.SegurosProagro.Validations;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using IronBug.Pagination;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using ParceiroRural.Domain.Historicos;
using System.Transactions;

namespace DraleVel.Api
{
    /// <summary>
    /// Actions marked with a bare [Route] bind to this prefix with its optional id. Routes starting
    /// with "~/" replace the prefix entirely.
    /// </summary>
    [RoutePrefix("api/SegurosProagro/{id?}")]
    public sealed class SegurosProagroController : BaseApiController
    {
        /// <summary>
        /// The single unit of work for every read and write here. Status, flag and history changes
        /// only reach the database when one of its save methods runs.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Used only by Save, which hands it the whole view model and the current user.
        /// </summary>
        private readonly ISalvadorDeSeguroProagro _salvador;
        /// <summary>
        /// Used only by List, to get the saved filter definitions of the current user.
        /// </summary>
        private readonly IGeradorDeDashboardParaSeguroProagro _dashboard;
        /// <summary>
        /// Called only inside the TransactionScope blocks of the "Devolver" actions, each time with
        /// the record and a table selector.
        /// </summary>
        private readonly IGeradorDeHistoricoDoSeguroProagro _geradorDeHistoricoDoSeguroProagro;

        public SegurosProagroController(
            IParceiroRuralContext context,
            ISalvadorDeSeguroProagro salvador,
            IGeradorDeDashboardParaSeguroProagro dashboard,
            IGeradorDeHistoricoDoSeguroProagro geradorDeHistoricoDoSeguroProagro)
        {
            _context = context;
            _salvador = salvador;
            _dashboard = dashboard;
            _geradorDeHistoricoDoSeguroProagro = geradorDeHistoricoDoSeguroProagro;
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            // Find looks up by the proposal's primary key. It returns null when no proposal has
            // that id.
            var proposta = _context.Propostas.Find(id);
            // Read before the null check. The ?. keeps this line from throwing when the proposal
            // is missing.
            var seguroProagro = proposta?.SeguroProagro;

            if (proposta == null)
            {
                return NotFound();
            }

            // The cast to object lets ?? choose between the view model and an anonymous type. With
            // no insurance record yet, the client gets a stub with the proposal id and its culture
            // type. That type falls back to the subculture's culture when the proposal has none.
            // Example: IdTipoDeCultura null and a subculture with IdTipoCultura 3 gives 3; with
            // both missing it gives null.
            return Success((object)seguroProagro?.ToViewModel() ?? new
            {
                IdProposta = id,
                IdTipoDeCultura = proposta.IdTipoDeCultura ?? proposta.TipoDeSubcultura?.IdTipoCultura
            });
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] SeguroProagroFilter filter)
        {
            // ToList makes the filter source enumerate once, although both FirstOrDefault and
            // First read it.
            var filtros = _dashboard.ListarFiltros(Usuario.Id).ToList();
            // An unknown or absent IdFiltro falls back to the first filter. If the user has no
            // filters at all, First throws InvalidOperationException.
            var filtroSelecionado = filtros.FirstOrDefault(q => q.Id == filter.IdFiltro) ?? filtros.First();
            // Navigations are eager-loaded for the in-memory mapping below. AsNoTracking keeps
            // these read-only rows out of the context. The chosen filter's predicate is applied as
            // part of the database query.
            var query = _context.SegurosProagro
                .Include(q => q.Proposta.Associado)
                .Include(q => q.Proposta.UnidadeDeAtendimento)
                .Include(q => q.TipoDeCultura)
                .Include(q => q.EventoProagro)
                .Include(q => q.UsuarioSolicitante)
                .AsNoTracking()
                .Where(filtroSelecionado.Predicate());

            // The proposal id is compared as text, so searching "12" matches proposal 12 but not
            // 120. The associate's name matches by substring. Document and current account need an
            // exact match.
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.IdProposta.ToString() == filter.Search || q.Proposta.Associado.Nome.Contains(filter.Search) || q.Proposta.Associado.Documento == filter.Search || q.Proposta.Associado.ContaCorrente == filter.Search);
            }

            // The optional filters combine with the search by AND, each narrowing the same query.
            if (filter.IdTipoDeEmprestimo.HasValue)
            {
                query = query.Where(q => q.Proposta.IdTipoEmprestimo == filter.IdTipoDeEmprestimo);
            }

            if (filter.IdUnidadeDeAtendimento.HasValue)
            {
                query = query.Where(q => q.Proposta.UnidadeDeAtendimento.Id == filter.IdUnidadeDeAtendimento);
            }

            // Overrides whatever the client sent in Predicate, so the page is always ordered by
            // last status date.
            filter.Predicate = "DataDoUltimoStatus";

            var propostas = query.Paginate(filter);

            // The DateTime sorter for that field is registered before ToList below enumerates the
            // page.
            propostas.AddSorterField<DateTime>(q => q.DataDoUltimoStatus);

            // ToList runs the query. The mapping then happens in memory because ToListViewModel
            // takes the current user object.
            var lista = propostas.ToList().Select(q => q.ToListViewModel(Usuario));

            // Total comes from the paginated result and counts all matching rows, not just this
            // page.
            return Success(new { Lista = lista, Total = propostas.Total });
        }

        [HttpPost, Route]
        public async Task<IHttpActionResult> Save([FromBody] SeguroProagroViewModel viewModel)
        {
            // Validation and persistence are left to the saver. Any exception it throws
            // propagates, so the success message is only returned after it completes.
            await _salvador.Salvar(viewModel, Usuario);
            return Success("Proagro solicitado com sucesso");
        }

        [HttpGet, Route("~/api/SegurosProagro/Solicitar/{id}")]
        public IHttpActionResult Solicitar(int id)
        {
            // Looks up by SeguroProagro primary key with Find. Most later actions instead match
            // IdProposta, yet this action also stores the same id as IdProposta in the history
            // row.
            var seguroProagro = _context.SegurosProagro.Find(id);
            // Loads the current user as an entity of this same context for the validator.
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // The validator receives a record that may be null. Nothing after it checks for null
            // before writing to seguroProagro, so a missing record has to be rejected here.
            var validacao = new PodeSolicitarSeguroProagro(_context, seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            // One timestamp is shared by the status date and the history row, so both always carry
            // the same instant.
            var agora = DateTime.Now;
            // Unlike most transitions, this one leaves the pareceres' Editavel flags unchanged.
            seguroProagro.Status = StatusDoSeguroProagro.Solicitado;
            seguroProagro.DataDoUltimoStatus = agora;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.Solicitado
            });

            // Status change and history row are written together by this single save.
            _context.SaveChanges();
            return Success("Proagro enviado para análise na sede");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaEdicao/{id}")]
        public async Task<IHttpActionResult> DevolverParaEdicao(int id)
        {
            // Also found by primary key via Find, like Solicitar and Acionar.
            var seguroProagro = _context.SegurosProagro.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Takes the last parecer still marked editable, before the loop below clears every
            // flag. It is null when the record is missing or no parecer is editable, and the
            // validator receives it as is.
            var parecerParaSerEditado = seguroProagro?.Pareceres.LastOrDefault(q => q.Editavel);

            var validacao = new PodeDevolverSeguroProagroParaEdicao(seguroProagro, usuario, parecerParaSerEditado).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.DevolvidoParaEdicao;
            seguroProagro.DataDoUltimoStatus = agora;

            // After validation, every parecer is locked, including the one the validator
            // inspected.
            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            // The async flow option lets the ambient transaction follow the await continuations.
            // Without it the scope does not flow across awaits.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                 _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    IdUsuario = Usuario.Id,
                    Data = agora,
                    AcaoDoSeguroProagro = AcaoDoSeguroProagro.DevolvidoParaEdicao
                });

                // Here the save runs before the generator call, while the other scoped actions
                // call the generator first. The status and flag changes made above the scope are
                // pending too, so this save writes them inside the transaction.
                await _context.SaveChangesAsync();
                await _geradorDeHistoricoDoSeguroProagro.GerarAsync(seguroProagro, TabelaDoSeguroProagro.SeguroProagro);
                // If either await throws, Complete is skipped, and disposing the scope rolls back
                // the work enlisted in it.
                scope.Complete();
            }

            
            return Success("Proagro devolvido para edição");
        }

        [HttpGet, Route("~/api/SegurosProagro/Acionar/{id}")]
        public IHttpActionResult Acionar(int id)
        {
            // Found by primary key via Find, as in Solicitar.
            var seguroProagro = _context.SegurosProagro.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var validacao = new PodeAcionarSeguroProagro(_context, seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves the record to AguardandoLaudoFinal and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.AguardandoLaudoFinal;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaAguardandoLaudoFinal
            });

            _context.SaveChanges();
            return Success("Proagro encaminhado para aguardando laudo final");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaAguardandoDocumentacaoParaEnvioAGop/{id}")]
        public IHttpActionResult EnviarParaAguardandoDocumentacaoParaEnvioAGop(int id)
        {
            // Found by primary key via Find. Like Solicitar, this transition does not touch the
            // Editavel flags.
            var seguroProagro = _context.SegurosProagro.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            var validacao = new PodeEnviarParaAguardandoDocumentacaoParaEnvioAGop(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // New status AguardandoDocumentacaoParaEnvioAGop, with the status date and history
            // entry sharing one timestamp.
            seguroProagro.Status = StatusDoSeguroProagro.AguardandoDocumentacaoParaEnvioAGop;
            seguroProagro.DataDoUltimoStatus = agora;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaAguardandoDocumentacaoParaEnvioAGop
            });

            _context.SaveChanges();
            return Success("Proagro encaminhado para aguardando documentacao para envio a GOP");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarLaudoParaConferencia/{id}")]
        public IHttpActionResult EnviarLaudoParaConferencia(int id)
        {
            // From here on, id is matched against IdProposta. FirstOrDefault yields null when no
            // record belongs to that proposal, and the validator must catch that.
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // This validator also receives the context, like those of Solicitar, Acionar and
            // EnviarParaResultadoDoJulgamento.
            var validacao = new PodeEnviarSeguroProagroParaLaudoParaConferencia(_context, seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to ConferenciaDoLaudo and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.ConferenciaDoLaudo;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaConferenciaDoLaudoFinal
            });

            // Saves the status change, the locked flags and the history row in one call before
            // returning.
            _context.SaveChanges(); return Success("Proagro encaminhando para conferência do laudo");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaAguardandoDocumentacaoParaEnvioAGop/{id}")]
        public async Task<IHttpActionResult> DevolverParaAguardandoDocumentacaoParaEnvioAGop(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Unlike the other "Devolver" actions that lock pareceres, this validator is not given
            // an editable parecer.
            var validacao = new PodeDevolverSeguroProagroParaAguardandoDocumentacaoParaEnvioAGop(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.DevolvidoParaAguardandoDocumentacaoParaEnvioAGop;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }
            // Same async-flowing scope as DevolverParaEdicao, but the generator runs before the
            // save. The history row added just above is still pending in the context when
            // GerarAsync runs.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    IdUsuario = Usuario.Id,
                    Data = agora,
                    AcaoDoSeguroProagro = AcaoDoSeguroProagro.DevolvidoParaAguardandoDocumentacaoParaEnvioAGop
                });

                await _geradorDeHistoricoDoSeguroProagro.GerarAsync(seguroProagro, TabelaDoSeguroProagro.AguardandoDocumentacaoParaEnvioAGop);
                await _context.SaveChangesAsync();
                // Reached only if both the generator and the save succeed; otherwise disposal
                // rolls back.
                scope.Complete();
            }
            
            return Success("Proagro devolvido para aguardando documentação para envio a GOP");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaAnaliseNaGop/{id}")]
        public IHttpActionResult EnviarParaAnaliseNaGop(int id)
        {
            // Looked up by proposal id; a null result is left for the validator.
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var validacao = new PodeEnviarParaAnaliseNaGop(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to EmAnaliseNaGop and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.EmAnaliseNaGop;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaAnaliseNaGop
            });

            _context.SaveChanges();
            return Success("Proagro encaminhando para análise na GOP");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaResultadoDoJulgamento/{id}")]
        public IHttpActionResult EnviarParaResultadoDoJulgamento(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // This validator is given the context in addition to the record and user.
            var validacao = new PodeEnviarParaResultadoDoJulgamento(_context, seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // The status becomes ResultadoDoJulgamento, but the history row records the action
            // SumulaLiberada.
            seguroProagro.Status = StatusDoSeguroProagro.ResultadoDoJulgamento;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.SumulaLiberada
            });

            _context.SaveChanges();
            return Success("Proagro encaminhando para resultado do julgamento");
        }

        [HttpGet, Route("~/api/SegurosProagro/SolicitarReanalise/{id}")]
        public IHttpActionResult SolicitarReanalise(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // The editable parecer is captured for the validator before any flag is cleared.
            var parecerParaSerEditado = seguroProagro?.Pareceres.LastOrDefault(q => q.Editavel);

            var validacao = new PodeSolicitarReanaliseNoSeguroProagro(seguroProagro, usuario, parecerParaSerEditado).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.Reanalise;
            seguroProagro.DataDoUltimoStatus = agora;
            // This explicit clear is repeated by the loop below, which locks every parecer anyway.
            parecerParaSerEditado.Editavel = false;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaReanalise
            });

            _context.SaveChanges();
            return Success("Proagro encaminhando para reanálise");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaAnaliseNaGop/{id}")]
        public IHttpActionResult DevolverParaAnaliseNoGop(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Here the validator gets no parecer, and the transition leaves the Editavel flags
            // unchanged.
            var validacao = new PodeDevolverSeguroProagroParaAnaliseNaGop(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to DevolvidoParaAnaliseNaGop, logged with the matching history action.
            seguroProagro.Status = StatusDoSeguroProagro.DevolvidoParaAnaliseNaGop;
            seguroProagro.DataDoUltimoStatus = agora;

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.DevolvidoParaAnaliseNaGop
            });

            _context.SaveChanges();
            return Success("Proagro devolvido para análise na GOP");
        }

        [HttpGet, Route("~/api/SegurosProagro/SolicitarFinalizacao/{id}")]
        public IHttpActionResult SolicitarFinalizacao(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Despite the action's name, the status set below is ConferenciaDaSumulaAssinada.
            // Finalizado is only set by Finalizar.
            var validacao = new PodeSolicitarFinalizacaoDoProagro(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.ConferenciaDaSumulaAssinada;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaConferenciaDaSumulaAssinada
            });

            _context.SaveChanges();
            return Success("Proagro encaminhando para conferência da súmula assinada");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaResultadoDoJulgamento/{id}")]
        public async Task<IHttpActionResult> DevolverParaResultadoDoJulgamento(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // The last editable parecer is taken before the loop locks them all, and is handed to
            // the validator.
            var parecerParaSerEditado = seguroProagro?.Pareceres.LastOrDefault(q => q.Editavel);

            var validacao = new PodeDevolverSeguroProagroParaResultadoDoJulgamento(seguroProagro, usuario, parecerParaSerEditado).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.DevolvidoParaResultadoDoJulgamento;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            // Generator first, then a synchronous save inside the same ambient transaction;
            // Complete runs only if both succeed.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    IdUsuario = Usuario.Id,
                    Data = agora,
                    AcaoDoSeguroProagro = AcaoDoSeguroProagro.DevolvidoParaResultadoDoJulgamento
                });

                // Receives the ResultadoDoJulgamento table selector, the same one
                // DevolverParaResultadoDoJulgamentoPelaCer uses.
                await _geradorDeHistoricoDoSeguroProagro.GerarAsync(seguroProagro, TabelaDoSeguroProagro.ResultadoDoJulgamento);
                _context.SaveChanges();
                scope.Complete();
            }
                
            return Success("Proagro devolvido para resultado do julgamento");
        }

        [HttpGet, Route("~/api/SegurosProagro/Finalizar/{id}")]
        public IHttpActionResult Finalizar(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // Only a passing validation reaches the three timestamp assignments below.
            var validacao = new PodeFinalizarSeguroProagro(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.Finalizado;
            seguroProagro.DataDoUltimoStatus = agora;
            // The only action that sets DataDeFinalizacao. It gets the same instant as the status
            // date and the history row.
            seguroProagro.DataDeFinalizacao = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.Finalizado
            });

            _context.SaveChanges();
            return Success("Proagro finalizado");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaJulgamentoDaCer/{id}")]
        public IHttpActionResult EnviarParaJulgamentoDaCer(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Validator for the move to JulgamentoDaCer; a null record is left for it to reject.
            var validacao = new PodeEnviarParaJulgamentoDaCerSeguroProagro(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to JulgamentoDaCer and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.JulgamentoDaCer;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaJulgamentoDaCer
            });

            _context.SaveChanges();
            return Success("Proagro enviado para julgamento da CER");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaResultadoDoJulgamentoPelaCer/{id}")]
        public async Task<IHttpActionResult> DevolverParaResultadoDoJulgamentoPelaCer(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // This validator receives no parecer, although the transition still locks all of them
            // below.
            var validacao = new PodeDevolverSeguroProagroParaResultadoDoJulgamentoPelaCer(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.DevolvidoParaResultadoDoJulgamentoPelaCer;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            // Generator with the ResultadoDoJulgamento table, then an async save. Both are covered
            // by one scope, and Complete is the last step.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    IdUsuario = Usuario.Id,
                    Data = agora,
                    AcaoDoSeguroProagro = AcaoDoSeguroProagro.DevolvidoParaResultadoDoJulgamentoPelaCer
                });

                await _geradorDeHistoricoDoSeguroProagro.GerarAsync(seguroProagro, TabelaDoSeguroProagro.ResultadoDoJulgamento);
                await _context.SaveChangesAsync();

                scope.Complete();
            }
                
            return Success("Proagro devolvido para resultado do julgamento pela CER");
        }

        [HttpGet, Route("~/api/SegurosProagro/SalvarProcessoDeDesistencia/{id}")]
        public IHttpActionResult SalvarProcessoDeDesistencia(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            // The validator checked here is PodeAcessarSolicitarDesistencia. Passing it lets the
            // record move to Desistencia.
            var validacao = new PodeAcessarSolicitarDesistencia(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            seguroProagro.Status = StatusDoSeguroProagro.Desistencia;
            seguroProagro.DataDoUltimoStatus = agora;

            // Opens a new desistance process at version 1, stamped with the same instant as the
            // status. IdSeguroProagro receives the route id, which the lookup above matched
            // against IdProposta.
            var processo = new ProcessoDeDesistenciaDoSeguroProagro
            {
                IdUsuario = Usuario.Id,
                IdSeguroProagro = id,
                DataDeCriacao = agora,
                Versao = 1
            };

            // Added to the context only. It is written together with the history row by the single
            // save below.
            _context.ProcessosDeDesistenciaDoSeguroProagro.Add(processo);


            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.AcionamentoDeDesistencia
            });

            _context.SaveChanges();
            return Success("Desistência do proagro aberta sucesso");
        }


        [HttpGet, Route("~/api/SegurosProagro/EnviarParaProcessoDeDesistencia/{id}")]
        public IHttpActionResult EnviarParaProcessoDeDesistencia(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // The editable parecer, or null, is captured before locking and handed to the
            // validator.
            var parecerParaSerEditado = seguroProagro?.Pareceres.LastOrDefault(q => q.Editavel);

            var validacao = new PodeEnviarParaProcessoDeDesistencia(seguroProagro, usuario, parecerParaSerEditado).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to ProcessoDeDesistencia and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.ProcessoDeDesistencia;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaProcessoDeDesistencia
            });

            _context.SaveChanges();
            return Success("Proagro enviado para processo de desistência");
        }

        [HttpGet, Route("~/api/SegurosProagro/DevolverParaDesistencia/{id}")]
        public async Task<IHttpActionResult> DevolverParaDesistencia(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Captured before the flags are cleared, for the validator only; the action does not
            // use it afterwards.
            var parecerParaSerEditado = seguroProagro?.Pareceres.LastOrDefault(q => q.Editavel);

            var validacao = new PodeDevolverParaDesistencia(seguroProagro, usuario, parecerParaSerEditado).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // The status and the history action share the name DesistenciaDevolvidoPelaSede.
            seguroProagro.Status = StatusDoSeguroProagro.DesistenciaDevolvidoPelaSede;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            // Generator with the Desistencia table, then a synchronous save, all inside one
            // async-flowing scope that is only completed if both succeed.
            using (var scope = new TransactionScope(TransactionScopeAsyncFlowOption.Enabled))
            {
                _context.Historicos.Add(new Historico
                {
                    IdProposta = id,
                    IdUsuario = Usuario.Id,
                    Data = agora,
                    AcaoDoSeguroProagro = AcaoDoSeguroProagro.DesistenciaDevolvidoPelaSede
                });

                await _geradorDeHistoricoDoSeguroProagro.GerarAsync(seguroProagro, TabelaDoSeguroProagro.Desistencia);
                _context.SaveChanges();
                scope.Complete();
            }
                
            return Success("Proagro devolvido para desistência");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaAssinturaDoTermoDeDesistencia/{id}")]
        public IHttpActionResult EnviarParaAssinturaDoTermoDeDesistencia(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Validator for the move to AguardandoAssinaturaDoTermoDeDesistencia.
            var validacao = new PodeEnviarParaAssinaturaDoTermoDeDesistencia(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to AguardandoAssinaturaDoTermoDeDesistencia and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaAguardandoAssinaturaDoTermoDeDesistencia
            });

            _context.SaveChanges();
            return Success("Proagro enviado para assinatura do termo de desistência");
        }

        [HttpGet, Route("~/api/SegurosProagro/EnviarParaCancelamentoNoSicor/{id}")]
        public IHttpActionResult EnviarParaCancelamentoNoSicor(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Validator for the move to CancelamentoNoSicor; its message is returned unchanged on
            // failure.
            var validacao = new PodeEnviarParaCancelamentoNoSicor(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {          
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to CancelamentoNoSicor and locks every parecer.
            seguroProagro.Status = StatusDoSeguroProagro.CancelamentoNoSicor;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.EnviadoParaCancelamentoNoSicor
            });

            _context.SaveChanges();
            return Success("Proagro enviado para cancelamento no SICOR");
        }

        [HttpGet, Route("~/api/SegurosProagro/Cancelar/{id}")]
        public IHttpActionResult Cancelar(int id)
        {
            var seguroProagro = _context.SegurosProagro.FirstOrDefault(q => q.IdProposta == id);
            var usuario = _context.Usuarios.Find(Usuario.Id);
            // Validator for the final cancellation; a missing record reaches it as null.
            var validacao = new PodeCancelarSeguroProagro(seguroProagro, usuario).ValidateStopWhenError();

            if (!validacao.IsValid)
            {
                return Error(validacao.Message);
            }

            var agora = DateTime.Now;
            // Moves to Cancelado. Unlike Finalizar, it sets no finalization date, only the status
            // date.
            seguroProagro.Status = StatusDoSeguroProagro.Cancelado;
            seguroProagro.DataDoUltimoStatus = agora;

            foreach (var parecer in seguroProagro.Pareceres)
            {
                parecer.Editavel = false;
            }

            _context.Historicos.Add(new Historico
            {
                IdProposta = id,
                IdUsuario = Usuario.Id,
                Data = agora,
                AcaoDoSeguroProagro = AcaoDoSeguroProagro.Cancelado
            });

            _context.SaveChanges();
            return Success("Proagro cancelado");
        }
    }
}
