/*
 * Serves HTTP endpoints for resale pre-proposals (Revenda records). They read one record, save it,
 * list records with dashboard filters and paging, list the required attachment types with their
 * review status, link an associate, submit to an agency, and cancel. Reads use the injected
 * context without tracking and project into anonymous objects. Writes load tracked entities,
 * change fields and call SaveChanges. Saving goes through the injected saver and filter
 * definitions come from the dashboard generator. Once a submission commits, the message manager is
 * called with the record id.
 */
using IronBug.Helpers;
using ParceiroRural.Domain;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.AnexosNecessarios.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.Revendas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Revendas;
using ParceiroRural.Domain.Revendas.Validations;
using ParceiroRural.Domain.ViewModels.Filters;
using ParceiroRural.Domain.ViewModels.Revendas;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Web.Http;
using Anexo = ParceiroRural.Domain.Anexos.Anexo;
using IronBug.Pagination;

namespace DraleVel.Api
{
    /// <summary>
    /// Actions with a bare Route attribute answer on this prefix, so Get and List share the same
    /// path and differ by verb and parameters. Routes beginning with ~ ignore the prefix.
    /// </summary>
    [RoutePrefix("api/Revendas/{id?}")]
    public sealed class RevendasController : BaseApiController
    {
        /// <summary>
        /// Collaborators arrive through the constructor. Only the context is used by most actions;
        /// the other three each serve a single action.
        /// </summary>
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeRevenda _salvador;
        private readonly IGeradorDeDashboardRevenda _dashboard;
        private readonly IGerenciadorDeMensagensDaRevenda _gerenciadorDeMensagemDaRevenda;

        public RevendasController(
           IParceiroRuralContext context,
           ISalvadorDeRevenda salvador,
           IGeradorDeDashboardRevenda dashboard,
           IGerenciadorDeMensagensDaRevenda gerenciadorDeMensagemDaRevenda
            )
        {
            _context = context;
            _salvador = salvador;
            _dashboard = dashboard;
            _gerenciadorDeMensagemDaRevenda = gerenciadorDeMensagemDaRevenda;
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            // Loads the record with its service unit, that unit's users with their profiles and
            // phones, and its attachment links. A missing id yields a 400 response rather than
            // 404.
            var revenda = _context.Revendas.AsNoTracking()
                .Include(q => q.UnidadeDeAtendimento)
                .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento)
                .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Colaborador.Perfis))
                .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Telefones))
                .Include(q => q.RevendasAnexo)
                .FirstOrDefault(q => q.Id == id);

            if (revenda == null)
            {
                return BadRequest("Revenda não encontrada");
            }

            // Sets DeveMostrarAssociados: true when any associate has the same document as this
            // record. For example, a matching tax document on an existing associate makes the flag
            // true.
            var proposta = _context.Associados.AsNoTracking().Any(q => q.Documento == revenda.Documento);


            var retorno = new
            {
                revenda.Id,
                revenda.IdVendedor,
                revenda.DataDeCriacao,
                revenda.Nome,
                revenda.Documento,
                revenda.ContaCorrente,
                revenda.Parecer,
                DeveMostrarAssociados = proposta && revenda != null ? true : false,
                revenda.IdUnidadeAtendimento,
                RevendasAnexos = revenda.RevendasAnexo.Select(q => new
                {
                    q.Id,
                    q.IdRevenda,
                    q.IdAnexo
                }).ToList()
            };

            return Success(retorno);
        }

        [HttpPost, Route]
        public IHttpActionResult Save(RevendaRequest request)
        {
            // Whatever seller id the client sent is replaced with the logged-in user's id before
            // saving.
            request.IdVendedor = Usuario.Id;

            // The saver decides between insert and update. The id it returns is echoed back in the
            // success response.
            var id = _salvador.Salvar(request);

            return Success("Pré proposta salva com sucesso", id);
        }

        [HttpPost, Route("~/api/Revendas/AnexosNecessarios/Listar")]
        public IHttpActionResult ListarAnexosNecessarios([FromBody] RevendaFilter filtros)
        {
            // Only attachment types used by the Revenda location are considered. An array is used
            // so Contains can be translated into an SQL IN clause.
            var locaisDeUso = new LocalDeUso[] { LocalDeUso.Revenda };

            // AsEnumerable moves ordering and projection into memory. Each view model starts with
            // an empty Anexos list that the loop below fills.
            var viewModels = _context.AnexosNecessarios
                .Include(q => q.Anexos.Select(t => t.AnalisesSuregAnexo))
                .Where(q => locaisDeUso.Contains(q.LocalUso)
                            && q.Ativo
                            && !q.Excluido)
                .AsNoTracking()
                .AsEnumerable()
                .OrderBy(q => q.Ordem)
                .Select(q => new
                {
                    q.Id,
                    q.Descricao,
                    q.Obrigatorio,
                    q.DicaAoAnexar,
                    q.SolicitarEmissaoAoCadastrar,
                    q.Multiplo,
                    q.SolicitarVencimentoAoCadastrar,

                    Anexos = new List<dynamic>()
                })
                .ToList();

            // This query is only composed here, not executed. It is filtered again per attachment
            // type, so each required type costs one database round trip.
            var anexosDaRevenda = _context.Anexos.AsNoTracking()
                .Where(q => q.RevendasAnexo.Any(r => r.IdRevenda == filtros.IdFiltro)
                && locaisDeUso.Contains(q.AnexoNecessario.LocalUso));

            foreach (var viewModel in viewModels)
            {
                // Fetches this record's files of the current type, each with its SUREG analyses.
                var anexos = anexosDaRevenda
                    .Include(q => q.AnalisesSuregAnexo)
                    .Where(q => q.IdAnexoNecessario == viewModel.Id)
                    .Select(q => new
                    {
                        q.Id,
                        q.IdAnexoNecessario,
                        q.IdAssociado,
                        q.IdTecnicoAgronomo,
                        q.IdColaboradorCorroborouVencimento,
                        q.IdAnexo,
                        q.IdAnaliseTecnicaMatricula,
                        q.NomeArquivo,
                        q.DataEmissao,
                        q.DataVencimento,
                        AnalisesSuregAnexo = q.AnalisesSuregAnexo.Select(x => new { x.Status, x.Motivo, x.Justificativa }).ToList()
                    })
                    .ToList();


                foreach (var anexoViewModel in anexos)
                {
                    var analiseSureg = anexos.FirstOrDefault(q => q.Id == anexoViewModel.Id);

                    if (analiseSureg != null)
                    {
                        // Only the first analysis of a file is used. With none, status falls back
                        // to NaoAnalisado and motivo and obs to empty strings.
                        var analise = analiseSureg.AnalisesSuregAnexo.FirstOrDefault();

                        var status = analise?.Status ?? StatusDoAnexo.NaoAnalisado;
                        var motivo = analise?.Motivo ?? "";
                        // The description is the display name of the status, or of NaoAnalisado
                        // when there is no analysis.
                        string statusDescription = analise?.Status.DisplayName() ?? StatusDoAnexo.NaoAnalisado.DisplayName();
                        var obs = analise?.Justificativa ?? "";

                        var anexo = new
                        {
                            status,
                            motivo,
                            statusDescription,
                            obs
                        };

                        // Each file adds one status entry and nothing else, so a type with three
                        // uploaded files ends with three entries in its Anexos list.
                        viewModel.Anexos.Add(anexo);
                    }
                }
            }

            return Success(viewModels);
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] RevendaFilter filter)
        {
            // The filters come from the dashboard generator for the current user.
            var filtros = _dashboard.ListarFiltros(Usuario.Id).ToList();

            // An unknown or absent IdFiltro falls back to the first filter. First throws if the
            // user has no filters at all.
            var filtro = filtros.FirstOrDefault(q => q.Id == filter.IdFiltro) ?? filtros.First();

            var query = _context.Revendas
                .Include(q => q.UnidadeDeAtendimento)
                .Include(q => q.Vendedor)
                .Include(q => q.Vendedor.Usuario)
                 .AsNoTracking()
                 .Where(filtro.Predicate());

            // Search matches either the exact proposal id as text or a substring of the name. For
            // example, "123" finds proposal 123 and also any name containing "123".
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.IdProposta.ToString() == filter.Search || q.Nome.Contains(filter.Search));
            }

            // The client's sort choice is overwritten, so pages are always ordered by Id, newest
            // first.
            filter.Predicate = nameof(Revenda.Id);
            filter.Reverse = true;

            // Paginate uses the filter's page settings. Total carries the count before paging,
            // which the response returns alongside the page.
            var pagedQuery = query.Paginate(filter);
            pagedQuery.AddSorterField(q => q.Id);


            // The page is materialized before formatting so the date can be rendered as dd/MM/yyyy
            // HH:mm:ss in memory. Missing seller or unit names become empty strings.
            var items = pagedQuery.ToList()
                .Select(q => new
                {
                    q.Id,
                    q.IdUnidadeAtendimento,
                    q.IdProposta,
                    q.IdUsuarioQueCancelou,
                    DataDeCriacao = q.DataDeCriacao.ToString("dd/MM/yyyy HH:mm:ss"),
                    q.DataDeCancelamento,
                    Vendedor = q.Vendedor.Usuario.Nome ?? "",
                    q.Nome,
                    q.Documento,
                    q.ContaCorrente,
                    IdEmpresaDeRevenda = q.Vendedor.IdEmpresaDeRevenda,
                    UnidadeDeAtendimentoNome = q.UnidadeDeAtendimento?.Nome ?? ""

                });

            var retorno = new
            {
                items,
                total = pagedQuery.Total
            };

            return Ok(retorno);
        }

        [HttpPost, Route("~/api/Revendas/VincularAssociado")]
        public IHttpActionResult VincularAssociado([FromBody] RevendaRequest request)
        {
            // Find returns a tracked entity, so the field changes below are written by
            // SaveChanges. The associate is read without tracking because it is only a source of
            // values.
            var revenda = _context.Revendas.Find(request.Id);

            if (revenda == null)
                return Error("Não foi possível vincular o associado a essa pré-proposta");

            var associado = _context.Associados.AsNoTracking().FirstOrDefault(q => q.Id == request.IdAssociado);

            if (associado == null)
                return Error("Não foi possível vincular o associado a essa pré-proposta");


            // The associate's current account and service unit are copied onto the pre-proposal.
            revenda.ContaCorrente = associado.ContaCorrente;
            revenda.IdUnidadeAtendimento = associado.IdUnidadeAtendimento;
            revenda.ContaCorrente = associado.ContaCorrente;
            _context.SaveChanges();


            return Success("Associado vinculado com sucesso");
        }

        [HttpGet, Route("~/api/Revendas/SubmeterParaAgencia/{id}")]
        public IHttpActionResult SubmeterParaAgencia(int id)
        {
            // Validation and the date update run in one transaction scope. Returning early
            // disposes the scope without Complete, so nothing is committed.
            using (var trans = new TransactionScope())
            {
                var revenda = _context.Revendas
                    .Include(q => q.Proposta)
                    .Include(q => q.RevendasAnexo.Select(x => x.Anexo))
                    .FirstOrDefault(q => q.Id == id);

                var usuario = _context.Usuarios.FirstOrDefault(q => q.Id == Usuario.Id);

                // Validation stops at the first failing rule, and that rule's message is returned
                // to the caller.
                var validation = new PodeEncaminharParaAgencia(revenda, usuario, _context).ValidateStopWhenError();

                if (!validation.IsValid)
                    return Error(validation.Message);

                // The submission date uses server local time. Cancelar instead converts the time
                // to Brasilia time.
                var created = DateTime.Now;

                revenda.DataDeEnvioParaAgencia = created;

                _context.SaveChanges();
                trans.Complete();
            }

            // Runs only after the scope has been disposed, so messages go out after the commit. A
            // failure here leaves the stored submission date in place.
            _gerenciadorDeMensagemDaRevenda.Enviar(id);

            return Success("Proposta encaminhada para a agência com sucesso");
        }

        [HttpGet, Route("~/api/Revendas/Cancelar/{id}")]
        public IHttpActionResult Cancelar(int id)
        {
            // Cancellation timestamps are converted to Brasilia time, and the same value is used
            // on every record this action writes.
            var agora = DateTimeHelper.HorarioDeBrasilia(DateTime.Now);

            var revenda = _context.Revendas.FirstOrDefault(q => q.Id == id);

            // An unknown id still returns success without changing anything.
            if (revenda != null)
            {
                revenda.IdUsuarioQueCancelou = Usuario.Id;
                revenda.DataDeCancelamento = agora;

                // When a linked proposal exists, it is marked cancelled with the same timestamp. A
                // history entry with PropostaCancelada records who cancelled it.
                var proposta = revenda.Proposta;

                if (proposta != null)
                {
                    proposta.Status = StatusDaProposta.Cancelado;
                    proposta.DataCancelado = agora;

                    _context.Historicos.Add(new Historico
                    {
                        IdProposta = proposta.Id,
                        Data = agora,
                        IdUsuario = Usuario.Id,
                        AcaoDaProposta = AcaoDaProposta.PropostaCancelada
                    });

                    _context.SaveChanges();
                }

                _context.SaveChanges();
            }

            return Success();
        }
    }
}
