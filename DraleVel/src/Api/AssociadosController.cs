/*
 * Web API controller for associate (Associado) records. Save and AlterarSenha write through
 * AddOrUpdate and then SaveChanges. Get returns one record after access checks for the user's
 * role. List, ListarComContatosDaAgencia and Buscar build queries the same way: users who create
 * proposals see only associates of their own units, and a search term is matched against name,
 * account or document. ValidarDocumento runs a document check without touching the database.
 * ObterAtualizacaoDoCadastro forwards to the injected external service.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data.Entity.Migrations;
using System.Threading.Tasks;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using IronBug.Security;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Excecoes;
using ParceiroRural.Domain.Integracoes;
using System.Data.Entity;

namespace DraleVel.Api
{
    /// <summary>
    /// Routes that start with "~/" ignore this prefix, so actions such as AlterarSenha and Buscar
    /// live at fixed paths.
    /// </summary>
    [RoutePrefix("api/Associados/{id?}")]
    public sealed class AssociadosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IBelterelSydaviaService _service;

        public AssociadosController(IParceiroRuralContext context, IBelterelSydaviaService service)
        {
            _context = context;
            _service = service;
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] AssociadoViewModel viewModel)
        {
            // The mapped entity is what gets validated and saved, but the uniqueness check below
            // reads ContaCorrente and Id from the view model itself.
            var associado = viewModel.Map().To<Associado>();

            //--Valida a conta corrente informada
            if (!(Regex.IsMatch(associado.ContaCorrente, @"^[0-9]{5}-[0-9]$")))
            {
                // The account must be exactly five digits, a hyphen and one digit. For example
                // "12345-6" passes, while "1234-5" and "123456" fail.
                return Error("A conta corrente informada não está no formato correto");
            }

            //--Valida o telefone informado
            if (!(Regex.IsMatch(associado.Telefone, @"^\([0-9]{2}\)\s[0-9]{4,5}-[0-9]{4}$")))
            {
                // The phone needs a two-digit area code in parentheses, one space, four or five
                // digits, a hyphen and four digits. Both "(11) 91234-5678" and "(11) 1234-5678"
                // pass.
                return Error("O telefone informado não está no formato correto");
            }

            //-- Valida se a conta corrente antiga está sendo utilizada alterando-a para uma nova
            if (_context.Associados.Any(q => q.ContaCorrente == viewModel.ContaCorrente && q.Id != viewModel.Id))
            {
                // The record's own Id is excluded, so re-saving an associate keeps its account. If
                // Id 7 holds "12345-6", saving Id 7 with that account passes, but saving Id 8 with
                // it fails.
                return Error($"A conta corrente {viewModel.ContaCorrente} já está sendo utilizada");
            }

            // Corrigi o campo tipo de assinatura
            if (associado.TipoDeAssinatura == TipoDeAssinatura.NaoDefinido)
            {
                // An unset signature type is stored as ADistancia, so NaoDefinido is never
                // persisted by this action.
                associado.TipoDeAssinatura = TipoDeAssinatura.ADistancia;
            }

            // Uses the server's local clock, not UTC.
            associado.DataAtualizado = DateTime.Now;
            // AddOrUpdate matches on the primary key: it inserts when no row matches and updates
            // the row when one does.
            _context.Associados.AddOrUpdate(associado);

            //--Vincula Id do Associado com a exceção
            if (associado.Excecao != null)
            {
                // Copies the associate's Id into the exception's foreign key before both are
                // written by the single SaveChanges below.
                associado.Excecao.IdAssociado = associado.Id;
                _context.Excecoes.AddOrUpdate(associado.Excecao);
            }

            // One call commits both the associate and its exception.
            _context.SaveChanges(); //-Salva o associado

            return Success($"Associado salvo com sucesso");
        }

        [HttpPost]
        [Route("~/api/Associados/AlterarSenha")]
        public IHttpActionResult AlterarSenha([FromBody] AssociadoComSenhaViewModel viewModel)
        {
            // First throws if no associate has this Id, so an unknown Id fails with an exception
            // instead of an Error response.
            var associado = _context.Associados.First(q => q.Id == viewModel.Id);
            // Stores the output of EncryptHelper.ToSha512 for the submitted password, not the
            // password itself.
            associado.Senha = EncryptHelper.ToSha512(viewModel.Senha);

            _context.Associados.AddOrUpdate(associado);
            _context.SaveChanges();

            return Success($"Senha do associado salva com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // Read without change tracking. A missing Id returns an Error response, unlike
            // AlterarSenha, which throws.
            var associado = _context.Associados.AsNoTracking().FirstOrDefault(q => q.Id == id);

            if (associado == null)
            {
                return Error("Associado não existe");
            }

            //--Validação de permissão de acesso (Criador de proposta)
            if (Usuario.ECriadorProposta && !Usuario.IdsDasUnidades.Contains(associado.IdUnidadeAtendimento))
            {
                // A proposal creator may read only associates whose unit is in their
                // IdsDasUnidades.
                return Error("Esse associado pertence a uma unidade que você não gerencia");
            }

            //--Validação de permissão de acesso (Técnico)
            if (Usuario.ETecnico && associado.Propostas.All(q => q.IdTecnicoAgronomo != Usuario.Id))
            {
                // All is true on an empty collection, so a technician is refused for any associate
                // that has no proposals at all. Otherwise the technician needs at least one
                // proposal where they are IdTecnicoAgronomo.
                return Error("Técnico não tem vínculo com esse associado");
            }

            // Only reached after both role checks pass or do not apply.
            return Map<AssociadoViewModel>(associado);
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri]QueryFilter filter)
        {
            // The unit is loaded eagerly so the mapped view model can use it without extra
            // queries.
            var query = _context.Associados.AsNoTracking().Include(q => q.UnidadeDeAtendimento);

            //--Validação de permissão de acesso (Criador de proposta)
            if (Usuario.ECriadorProposta)
            {
                // This restriction is applied before the search, so a search term can never reach
                // associates from other units.
                query = query.Where(q => Usuario.IdsDasUnidades.Contains(q.IdUnidadeAtendimento));
            }

            //--Filtros de pesquisa
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // A row matches if the term is a substring of any one of the three fields. A blank
                // or whitespace-only term skips this filter.
                query = query.Where(q => q.Nome.Contains(filter.Search)
                                      || q.ContaCorrente.Contains(filter.Search)
                                      || q.Documento.Contains(filter.Search));
            }

            var paginated = query.Paginate(filter);
            // The sort field is added after Paginate, so Paginate has to defer the query until the
            // page is read.
            paginated.AddSorterField(q => q.Nome);
            return Page<AssociadoViewModel>(paginated, false);
        }

        [HttpPost]
        [Route("~/api/Associados/ValidarDocumento")]
        public IHttpActionResult ValidarDocumento([FromBody] AssociadoViewModel viewModel)
        {
            // A throwaway entity exists only to run DocumentoEhValido on the given document. It is
            // never added to the context.
            var associado = new Associado
            {
                Documento = viewModel.Documento
            };

            return Success(associado.DocumentoEhValido());
        }

        [HttpGet]
        [Route("~/api/Associados/ListarComContatosDaAgencia")]
        public IHttpActionResult ListarComContatosDaAgencia([FromUri] QueryFilter filter)
        {
            // Loads the unit, its user links, and each linked user's collaborator profiles and
            // phones. The projection below reads only the unit name from all of this.
            var query = _context.Associados.Include(q => q.UnidadeDeAtendimento)
                                                         .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento)
                                                        .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Colaborador.Perfis))
                                                        .Include(q => q.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento.Select(x => x.Usuario.Telefones))
                                                        .AsNoTracking();

            //--Validação de permissão de acesso (Criador de proposta)
            if (Usuario.ECriadorProposta)
            {
                query = query.Where(q => Usuario.IdsDasUnidades.Contains(q.IdUnidadeAtendimento));
            }

            //--Filtros de pesquisa
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Nome.Contains(filter.Search)
                                      || q.ContaCorrente.Contains(filter.Search)
                                      || q.Documento.Contains(filter.Search));
            }

            var paginated = query.Paginate(filter);

            paginated.AddSorterField(q => q.Nome);

            // AsEnumerable runs the paginated query and switches to in-memory projection, which
            // gives a flat list of associate fields plus the unit name as AgenciaAssociado.
            var associados = paginated.AsEnumerable().Select(q => new
            {
                q.Id,
                q.IdUnidadeAtendimento,
                q.IdCidade,
                q.Nome,
                q.ContaCorrente,
                q.Documento,
                q.Telefone,
                q.Celular,
                AgenciaAssociado = q.UnidadeDeAtendimento.Nome
            }).ToList();

            // Returns the page items together with the total count, which the caller needs to
            // build its page controls.
            return Ok(new
            {
                associados,
                TotalItens = paginated.Total
            });
        }

        [HttpGet]
        [Route("~/api/Associados/Buscar")]
        public IHttpActionResult Buscar([FromUri] QueryFilter filter)
        {
            var query = _context.Associados
                                .Include(q => q.UnidadeDeAtendimento)
                                .AsNoTracking();

            var queryGrupoEconomico = _context.GruposEconomicosAssociado
                                                   .Include(q => q.GrupoEconomico)
                                                   .AsNoTracking();

            // A left join on ContaCorrente made with GroupJoin, SelectMany and DefaultIfEmpty. An
            // associate with no group appears once, with a null group name and
            // PossuiGrupoEconomico false. An associate with two group rows appears twice. Document
            // is copied into Cpf or Cnpj according to TipoDocumento, and the other one is null.
            var associadosComGrupoEconomico = query.GroupJoin(queryGrupoEconomico,
                                                              associado => associado.ContaCorrente,
                                                              grupo => grupo.ContaCorrente,
                                                              (associado, grupoEconomicoDoAssociado) =>
                                                              new {associado, grupoEconomicoDoAssociado})
                                                   .SelectMany(q => q.grupoEconomicoDoAssociado.DefaultIfEmpty(),
                                                               (a, grupoEconomicoDoAssociado) =>
                                                               new
                                                               {
                                                                   a.associado.Id,
                                                                   a.associado.IdUnidadeAtendimento,
                                                                   a.associado.Nome,
                                                                   a.associado.ContaCorrente,
                                                                   a.associado.Documento,
                                                                   Cpf = a.associado.TipoDocumento == TipoDeDocumento.Cpf ? a.associado.Documento : null,
                                                                   Cnpj = a.associado.TipoDocumento == TipoDeDocumento.Cnpj ? a.associado.Documento : null,
                                                                   TipoDeDocumento = a.associado.TipoDocumento,
                                                                   NomeDoGrupoEconomico = grupoEconomicoDoAssociado.GrupoEconomico.Nome,
                                                                   PossuiGrupoEconomico = grupoEconomicoDoAssociado != null
                                                               });

            //--Validação de permissão de acesso (Criador de proposta)
            if (Usuario.ECriadorProposta)
            {
                // Filters the joined projection by its copied IdUnidadeAtendimento, with the same
                // unit rule used in List.
                associadosComGrupoEconomico = associadosComGrupoEconomico.Where(q => Usuario.IdsDasUnidades.Contains(q.IdUnidadeAtendimento));
            }

            //--Filtros de pesquisa
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // Same three-field substring search as List, run on the projected columns.
                associadosComGrupoEconomico = associadosComGrupoEconomico.Where(q => q.Nome.Contains(filter.Search)
                                                                                   || q.ContaCorrente.Contains(filter.Search)
                                                                                   || q.Documento.Contains(filter.Search));
            }

            // Returns at most ten rows without applying the filter's paging or any ordering, so
            // which ten come back depends on the database.
            var paginated = associadosComGrupoEconomico.Take(10);

            return Success(paginated);
        }

        [HttpGet]
        [Route("~/api/Associados/ObterAtualizacaoDoCadastro")]
        public async Task<IHttpActionResult> ObterAtualizacaoDoCadastro([FromUri]string documento)
        {
            // The document string is passed to the external service unchanged, with no format
            // check here.
            var response = await _service.ConsultarAtualizacaoDeCadastro(documento);

            if (response == null || !response.DataDeAtualizacaoCadastro.HasValue)
            {
                // A missing response and a response without a date both produce a null payload
                // rather than an error.
                return Success(null);
            }

            return Success(response.DataDeAtualizacaoCadastro);
        }
    }
}
