/*
 * Web API controller for collaborators. Get returns one collaborator by user id, with profiles and
 * service-unit links. List filters by text, service unit and active state, then pages and sorts.
 * Save maps the body to an entity for the injected saver, and Remove deletes one and logs it. Get
 * and List share one GET route and are told apart by their parameters. Reads use AsNoTracking, so
 * only Remove changes entities through the context.
 */
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/Colaboradores/{id?}")]
    public sealed class ColaboradoresController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeColaborador _salvador;
        private readonly IGeradorDeLog _geradorDeLog;

        public ColaboradoresController(
            IParceiroRuralContext context,
            ISalvadorDeColaborador salvador,
            IGeradorDeLog geradorDeLog)
        {
            _context = context;
            _salvador = salvador;
            _geradorDeLog = geradorDeLog;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // The lookup filters on IdUsuario, and First throws when no collaborator has that user
            // id, so an unknown id is not turned into NotFound the way Remove does.
            var viewModel = _context.Colaboradores
                .AsNoTracking()
                .Where(q => q.IdUsuario == id)
                .Include(q => q.Perfis)
                .Include(q => q.Usuario.UsuariosUnidadeDeAtendimento)
                .First()
                .Map<Colaborador>()
                .To<ColaboradorViewModel>();

            // Clears the password on the mapped view model before it is returned to the client.
            viewModel.Usuario.Senha = "";

            return Success(viewModel);
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] PropostaQueryFilter filter)
        {
            // The projection below reads Cargo and Usuario fields inside the query itself.
            var query = _context.Colaboradores
                .AsNoTracking()
                .Include(q => q.Cargo)
                .Include(q => q.Usuario.UsuariosUnidadeDeAtendimento);

            // Search is a substring match against name, login or email, and a null, empty or
            // whitespace search adds no filter.
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q =>
                    q.Usuario.Nome.Contains(filter.Search) ||
                    q.Usuario.Login.Contains(filter.Search) ||
                    q.Usuario.Email.Contains(filter.Search));
            }

            // Keeps collaborators whose user has any service-unit link with the given unit id.
            if (filter.IdUnidadeDeAtendimento is not null)
            {
                query = query.Where(q => q.Usuario.UsuariosUnidadeDeAtendimento.Select(x => x.IdUnidadeAtendimento).Contains(filter.IdUnidadeDeAtendimento.Value));
            }

            if (filter.Ativo is not null && filter.Ativo != TipoDeFiltroNullBoolean.Todos)
            {
                var ativo = filter.Ativo == TipoDeFiltroNullBoolean.Sim;
                query = query.Where(q => q.Usuario.Ativo == ativo);
            }

            // Projects to a flat shape before paging, so the sorter fields registered below are
            // columns of this shape.
            var pagedQuery = query.Select(q => new
            {
                q.IdUsuario,
                q.Usuario.Nome,
                q.Usuario.Email,
                q.Usuario.Login,
                NomeDoCargo = q.Cargo.Nome,
                q.Usuario.Ativo
            })
                .Paginate(filter);

            // Only these five columns are registered for sorting; IdUsuario is not among them.
            pagedQuery.AddSorterField<string>(q => q.Nome);
            pagedQuery.AddSorterField<string>(q => q.Email);
            pagedQuery.AddSorterField<string>(q => q.Login);
            pagedQuery.AddSorterField<string>(q => q.NomeDoCargo);
            pagedQuery.AddSorterField<bool>(q => q.Ativo);

            // The response pairs this reshaped page with pagedQuery.Total from the same paged
            // query.
            var view = pagedQuery
                .Select(q => new
                {
                    q.IdUsuario,
                    q.Nome,
                    q.Login,
                    q.Email,
                    q.NomeDoCargo,
                    q.Ativo
                });

            return Success(new { Colaboradores = view, pagedQuery.Total });
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] ColaboradorViewModel viewModel)
        {
            // Persistence is left to the injected saver; this action reports success whenever
            // Salvar returns without throwing.
            var entity = viewModel.Map<ColaboradorViewModel>().To<Colaborador>();
            _salvador.Salvar(entity);

            return Success("Colaborador salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            // Find looks up by the entity key while Get filters by IdUsuario, so the two agree
            // only when that key is the user id.
            var colaborador = _context.Colaboradores.Find(id);

            if (colaborador is null)
            {
                return NotFound();
            }

            // The name is read before the removal: the removed entity no longer loads its user.
            var nome = colaborador.Usuario.Nome;
            _context.Colaboradores.Remove(colaborador);
            _context.SaveChanges();

            // The log entry is written only after SaveChanges succeeds.
            _geradorDeLog.Gerar("Removeu o usuário " + nome);

            return Success("Colaborador removido com sucesso");
        }
    }
}
