/*
 * Web API endpoints for a retailer's pre-proposal: reading, paged listing through dashboard
 * filters, saving, recording opinions, listing required attachments with their review status,
 * linking a member, and moving the pre-proposal between statuses. Most actions load entities from
 * the shared context, change them and persist everything with one SaveChanges call. Each status
 * change also writes a history row holding the current user and time. Saving goes through the
 * injected saver, filter definitions come from the dashboard generator, and the message manager is
 * called only after the branch hand-off has committed.
 */
using IronBug.DomainValidation;
using IronBug.Helpers;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.Lojistas.Enums;
using ParceiroRural.Domain.Lojistas.Validations;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using ParceiroRural.Domain.ViewModels.Lojistas;
using System;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PrePropostasDoLojista/{id?}")]
    public sealed class PrePropostasDoLojistaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeDashboardParaPrePropostaDoLojista _dashboard;
        private readonly ISalvadorDePrePropostaDoLojista _salvador;
        private readonly IGerenciadorDeMensagensDaPrePropostaDoLojista _gerenciadorDeMensagens;

        public PrePropostasDoLojistaController(IParceiroRuralContext context, IGeradorDeDashboardParaPrePropostaDoLojista dashboard, ISalvadorDePrePropostaDoLojista salvador, IGerenciadorDeMensagensDaPrePropostaDoLojista gerenciadorDeMensagens)
        {
            _context = context;
            _dashboard = dashboard;
            _salvador = salvador;
            _gerenciadorDeMensagens = gerenciadorDeMensagens;
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            // The associated member is loaded eagerly so that it is already in place when the
            // entity is mapped to the view model.
            var prePropostaDb = _context.PrePropostasDoLojista.Include(q => q.Associado).FirstOrDefault(q => q.Id == id);

            var prePropostaViewModel = prePropostaDb.Map().To<PrePropostaDoLojistaViewModel>();

            // The latest opinion is the one with the highest Id, not the latest Data.
            var ultimoParecer = prePropostaDb?.Pareceres.OrderByDescending(q => q.Id).FirstOrDefault();

            // The opinion text is shown only to its own author so that they can keep editing it.
            // For example, with opinions 3 by user 7 and 5 by user 9, user 9 sees opinion 5 and
            // gets the flag true, while user 7 sees no text and gets false.
            if (ultimoParecer?.IdUsuario == Usuario.Id)
            {
                prePropostaViewModel.Parecer = ultimoParecer.Parecer;
            }

            prePropostaViewModel.ResponsavelPeloUltimoParecer = ultimoParecer?.IdUsuario == Usuario.Id;

            return Success(prePropostaViewModel);
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] PrePropostaDoLojistaFilter filter)
        {
            // The filters belong to the current user. If the requested IdFiltro matches none of
            // them, the first filter is used, and First throws when the user has no filters at
            // all.
            var filtros = _dashboard.ListarFiltros(Usuario.Id).ToList();

            var filtroSelecionado = filtros.FirstOrDefault(q => q.Id == filter.IdFiltro) ?? filtros.First();

            var query = _context.PrePropostasDoLojista.AsNoTracking().Where(filtroSelecionado.Predicate());

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // Proposal id, member document and current account must match exactly. The
                // pre-proposal name and member name match as substrings.
                query = query.Where(q => q.IdProposta.ToString() == filter.Search || q.Nome.Contains(filter.Search) || q.Associado.Nome.Contains(filter.Search) || q.Associado.Documento == filter.Search || q.Associado.ContaCorrente == filter.Search);
            }

            // Whatever sort the client sent is overridden, so the list always comes back by Id,
            // newest first.
            filter.Predicate = "Id";
            filter.Reverse = true;

            var prePropostaDb = query.Paginate(filter);
            prePropostaDb.AddSorterField<int>(q => q.Id);

            return Page<PrePropostaDoLojistaListViewModel>(prePropostaDb, false);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] PrePropostaDoLojistaViewModel viewModel)
        {
            var prePropostaDb = viewModel.Map().To<PrePropostaDoLojista>();

            _salvador.Salvar(prePropostaDb, Usuario.Id);

            return Success("Pré proposta salva com sucesso", prePropostaDb.Id);
        }

        [HttpPost, Route("~/api/PrePropostasDoLojista/Analisar")]
        public IHttpActionResult Analisar([FromBody] ParecerDoLojistaViewModel viewModel)
        {
            // A user keeps only one opinion at the top of the thread. If the latest opinion is
            // theirs, its text is overwritten and its date is kept. Otherwise a new opinion is
            // stamped with their id and the current time, so each change of author starts a new
            // entry.
            var parecerDb = viewModel.Map().To<ParecerDoLojista>();

            var ultimoParecer = _context.PareceresDoLojista.Where(q => q.IdPrePropostaDoLojista == parecerDb.IdPrePropostaDoLojista).OrderByDescending(q => q.Id).FirstOrDefault();

            if (ultimoParecer != null && ultimoParecer.IdUsuario == Usuario.Id)
            {
                ultimoParecer.Parecer = parecerDb.Parecer;
            }
            else
            {
                parecerDb.IdUsuario = Usuario.Id;
                parecerDb.Data = DateTime.Now;

                _context.PareceresDoLojista.Add(parecerDb);
            }

            _context.SaveChanges();

            return Success("Parecer salvo com sucesso");
        }

        [HttpPost, Route("~/api/PrePropostasDoLojista/AnexosNecessarios/Listar")]
        public IHttpActionResult ListarAnexosNecessarios([FromBody] FiltroDeAnexoNecessarioParaLojista filtros)
        {
            // Only required attachments used by the retailer are listed. The same set also limits
            // which uploaded files are returned.
            var localUso = new[] { LocalDeUso.Lojista };

            // Inactive or deleted requirements are dropped, and the rest are ordered by their
            // Ordem field.
            var anexosNecessarios = _context.AnexosNecessarios.Where(q => localUso.Contains(q.LocalUso) && q.Ativo && !q.Excluido).AsNoTracking().OrderBy(q => q.Ordem).Map().To<AnexoNecessarioViewModel[]>();

            // This is a deferred Entity Framework query, so each Where and FirstOrDefault below
            // sends a new database query for every requirement and every file.
            var anexosDb = _context.Anexos.AsNoTracking().Where(q => q.AnexosDaPrePropostaDoLojista.Any(r => r.IdPrePropostaDoLojista == filtros.IdPrePropostaDoLojista) && localUso.Contains(q.AnexoNecessario.LocalUso));

            foreach (var anexoNecessario in anexosNecessarios)
            {
                anexoNecessario.Anexos = anexosDb.Where(q => q.IdAnexoNecessario == anexoNecessario.Id).Map().To<AnexoViewModel[]>();

                foreach (var anexo in anexoNecessario.Anexos)
                {
                    var anexoDb = anexosDb.FirstOrDefault(q => q.Id == anexo.Id);

                    if (anexoDb != null)
                    {
                        // Only the first review returned for the file is used. A file with no
                        // review shows NaoAnalisado with an empty reason and justification.
                        var analise = anexoDb.AnalisesSuregAnexo.FirstOrDefault();
                        anexo.Status = analise?.Status ?? StatusDoAnexo.NaoAnalisado;
                        anexo.Motivo = analise?.Motivo ?? "";
                        anexo.NomeDoStatus = anexo.Status.DisplayName();
                        anexo.Justificativa = analise?.Justificativa ?? "";
                    }
                }
            }

            return Map<AnexoNecessarioViewModel[]>(anexosNecessarios);
        }

        [HttpGet, Route("~/api/PrePropostasDoLojista/SubmeterParaMatriz/{id}")]
        public IHttpActionResult SubmeterParaMatriz(int id)
        {
            var prePropostaDb = _context.PrePropostasDoLojista.FirstOrDefault(q => q.Id == id);

            if (prePropostaDb == null)
            {
                return Error("Essa pré proposta não existe");
            }

            // First throws if the authenticated user has no row in Usuarios.
            var usuarioDb = _context.Usuarios.First(q => q.Id == Usuario.Id);

            // The business rule decides whether this user may send this pre-proposal to
            // headquarters. If it fails, its message is returned and nothing is saved.
            var result = new LojistaPodeEncaminharParaMatriz(_context, prePropostaDb, usuarioDb).Validate();

            if (!result.IsValid)
            {
                return Error(result.Message);
            }

            prePropostaDb.Status = StatusDaPrePropostaDoLojista.Matriz;

            var historico = new HistoricoDaPrePropostaDoLojista
            {
                IdPrePropostaDoLojista = id,
                IdUsuario = Usuario.Id,
                Data = DateTime.Now,
                Status = StatusDaPrePropostaDoLojista.Matriz
            };

            _context.HistoricosDaPrePropostaDoLojista.AddOrUpdate(historico);
            _context.SaveChanges();

            return Success("Proposta encaminhada para a matriz com sucesso");
        }

        [HttpGet, Route("~/api/PrePropostasDoLojista/SubmeterParaAgencia/{id}")]
        public IHttpActionResult SubmeterParaAgencia(int id)
        {
            // The status change, the history row and the update to any linked proposal are
            // committed together. Returning the error for a missing pre-proposal leaves the scope
            // without Complete, so nothing is written.
            using (var transaction = new TransactionScope())
            {
                var prePropostaDb = _context.PrePropostasDoLojista.FirstOrDefault(q => q.Id == id);

                if (prePropostaDb == null)
                {
                    return Error("Essa pré proposta não existe");
                }

                prePropostaDb.Status = StatusDaPrePropostaDoLojista.Agencia;

                var historico = new HistoricoDaPrePropostaDoLojista
                {
                    IdPrePropostaDoLojista = id,
                    IdUsuario = Usuario.Id,
                    Data = DateTime.Now,
                    Status = StatusDaPrePropostaDoLojista.Agencia
                };

                _context.HistoricosDaPrePropostaDoLojista.AddOrUpdate(historico);

                // Only a pre-proposal already turned into a proposal also moves that proposal to
                // EnviadaParaAnalise and adds a proposal history entry recording who sent it.
                if (prePropostaDb.IdProposta != null)
                {
                    prePropostaDb.Proposta.Status = StatusDaProposta.EnviadaParaAnalise;
                    prePropostaDb.Proposta.Historicos.Add(new Historico
                    {
                        IdUsuario = Usuario.Id,
                        Data = DateTime.Now,
                        AcaoDaProposta = AcaoDaProposta.EnviadaParaAnalisePelaSuregAposLojistaEnviarParaAgencia
                    });
                }

                _context.SaveChanges();
                transaction.Complete();
            }

            // Messages are sent after the transaction has completed, so a failure here cannot undo
            // the hand-off that was already saved.
            _gerenciadorDeMensagens.Enviar(id);

            return Success("Proposta encaminhada para a agência com sucesso");
        }

        [HttpGet, Route("~/api/PrePropostasDoLojista/DevolverParaFilial/{id}")]
        public IHttpActionResult DevolverParaFilial(int id)
        {
            var prePropostaDb = _context.PrePropostasDoLojista.FirstOrDefault(q => q.Id == id);

            if (prePropostaDb == null)
            {
                return Error("Essa pré proposta não existe");
            }

            prePropostaDb.Status = StatusDaPrePropostaDoLojista.FilialDevolvidoPelaMatriz;

            var historico = new HistoricoDaPrePropostaDoLojista
            {
                IdPrePropostaDoLojista = id,
                IdUsuario = Usuario.Id,
                Data = DateTime.Now,
                Status = prePropostaDb.Status
            };

            _context.HistoricosDaPrePropostaDoLojista.AddOrUpdate(historico);

            _context.SaveChanges();

            return Success("Proposta devolvida para filial com sucesso");
        }

        [HttpGet, Route("~/api/PrePropostasDoLojista/Recusar/{id}")]
        public IHttpActionResult Recusar(int id)
        {
            var prePropostaDb = _context.PrePropostasDoLojista.FirstOrDefault(q => q.Id == id);

            if (prePropostaDb == null)
            {
                return Error("Essa pré proposta não existe");
            }

            // The pre-proposal is marked refused and a history row is written in the same save.
            prePropostaDb.Status = StatusDaPrePropostaDoLojista.Recusada;

            var historico = new HistoricoDaPrePropostaDoLojista
            {
                IdPrePropostaDoLojista = id,
                IdUsuario = Usuario.Id,
                Data = DateTime.Now,
                Status = StatusDaPrePropostaDoLojista.Recusada
            };

            _context.HistoricosDaPrePropostaDoLojista.AddOrUpdate(historico);

            _context.SaveChanges();

            return Success("Proposta recusada com sucesso");
        }

        [HttpPost, Route("~/api/PrePropostasDoLojista/VincularAssociado")]
        public IHttpActionResult VincularAssociado([FromBody] PrePropostaDoLojistaViewModel viewModel)
        {
            // The same error message is returned whether the pre-proposal or the member is
            // missing.
            var prePropostaDb = _context.PrePropostasDoLojista.Find(viewModel.Id);

            if (prePropostaDb == null)
            {
                return Error("Não foi possível vincular o associado a essa pré-proposta");
            }

            var associadoDb = _context.Associados.AsNoTracking().FirstOrDefault(q => q.Id == viewModel.IdAssociado);

            if (associadoDb == null)
            {
                return Error("Não foi possível vincular o associado a essa pré-proposta");
            }

            // The unit and current account are copied from the member at link time and are not
            // kept in sync with later changes to the member.
            prePropostaDb.IdAssociado = associadoDb.Id;
            prePropostaDb.IdUnidadeDeAtendimento = associadoDb.IdUnidadeAtendimento;
            prePropostaDb.ContaCorrente = associadoDb.ContaCorrente;

            _context.SaveChanges();

            return Success("Associado vinculado com sucesso");
        }

        [HttpGet, Route("~/api/PrePropostasDoLojista/ListarPareceres/{id}")]
        public IHttpActionResult ListarPareceres(int id)
        {
            // Every opinion for the pre-proposal is returned, from any author, with no ordering
            // applied.
            var pareceresDb = _context.PareceresDoLojista.Where(q => q.IdPrePropostaDoLojista == id);
            return Map<ParecerDoLojistaViewModel[]>(pareceresDb);
        }
    }
}
