/*
 * Manages TecnicoAgronomo records, each tied to a Usuario whose name, email and active flag drive
 * searching and filtering. Deletion is soft: Remove sets Excluido, and both list actions skip
 * flagged rows, while Get still finds them by id. Save maps the view model and delegates to the
 * injected saver. Remove commits through the context and then logs the removed user's name.
 */
using System.Data.Entity;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Relatorios;
using ParceiroRural.Domain.Relatorios.Enums;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;

namespace DraleVel.Api
{
    [RoutePrefix("api/TecnicosAgronomos/{id?}")]
    public sealed class TecnicosAgronomosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeTecnicoAgronomo _salvador;
        private readonly IGeradorDeLog _geradorDeLog;

        public TecnicosAgronomosController(IParceiroRuralContext context, ISalvadorDeTecnicoAgronomo salvador, IGeradorDeLog geradorDeLog)
        {
            _context = context;
            _salvador = salvador;
            _geradorDeLog = geradorDeLog;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var viewModel = _context.TecnicosAgronomos
                .Find(id)
                .Map().To<TecnicoAgronomoViewModel>();

            // The password is blanked on the outgoing view model so the stored value is not sent
            // back to the client.
            viewModel.Usuario.Senha = "";

            return Success(viewModel);
        }


        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] TecnicoAgronomoQueryFilter filter)
        {
            // AsNoTracking fits this read-only query, and the Include paths load the user with its
            // service-unit links, plus EmpresaDePericia, for the list mapping.
            var query = _context.TecnicosAgronomos
                .AsNoTracking()
                .Include(q => q.Usuario.UsuariosUnidadeDeAtendimento)
                .Include(q => q.EmpresaDePericia)
                .Where(q => !q.Excluido);

            // Ativos and the tri-state Ativo below are applied independently, so with Ativos set
            // and Ativo on Nao both conditions hold at once and nothing is returned.
            if (filter.Ativos)
            {
                query = query.Where(c => c.Usuario.Ativo);
            }

            if (filter.IdUnidadeAtendimento != null)
            {
                // Keeps technicians whose user has at least one service-unit link with the
                // requested unit id.
                query = query.Where(q => q.Usuario.UsuariosUnidadeDeAtendimento.Any(uua => uua.IdUnidadeAtendimento == filter.IdUnidadeAtendimento));
            }

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                query = query.Where(q => q.Usuario.Nome.Contains(filter.Search) || q.Usuario.Email.Contains(filter.Search) || q.ContaCorrenteParaAstec.Contains(filter.Search));
            }

            if (filter.Ativo.HasValue && filter.Ativo != TipoDeFiltroNullBoolean.Todos)
            {
                // Sim maps to true, and any other value that gets this far maps to false;
                // computing it outside the lambda lets the query compare with a ready bool.
                var ativo = filter.Ativo == TipoDeFiltroNullBoolean.Sim;

                query = query.Where(q => q.Usuario.Ativo == ativo);
            }


            var paged = query.Paginate(filter);
            paged.AddSorterField(q => q.Usuario.Nome);
            paged.AddSorterField(q => q.Usuario.Email);
            paged.AddSorterField(q => q.ContaCorrenteParaAstec);
            return Page<TecnicoAgronomoListViewModel>(paged, true);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] TecnicoAgronomoViewModel viewModel)
        {
            var model = viewModel.Map().To<TecnicoAgronomo>();

            _salvador.Salvar(model);

            return Success("Técnico agrônomo salvo com sucesso");
        }

        [HttpDelete]
        [Route]
        public IHttpActionResult Remove(int id)
        {
            var model = _context.TecnicosAgronomos
                .Find(id);

            if (model == null)
            {
                return NotFound();
            }

            // This is a soft delete: the row stays, and only Excluido is set before SaveChanges.
            model.Excluido = true;
            _context.SaveChanges();
            
            // The log is written after SaveChanges, so it is reached only once the flag has been
            // committed; the name is read through model.Usuario.
            _geradorDeLog.Gerar($"Removeu o usuário {model.Usuario.Nome}");

            return Success("Técnico agrônomo removido com sucesso");
        }

        [HttpGet]
        [Route("~/api/TecnicosAgronomos/ListarPorEmpresaDePericia/{id}")]
        public IHttpActionResult ListarPorEmpresaDePericia(int id)
        {
            // Applies the same Excluido rule as List, ordered by the user's name.
            var result = _context.TecnicosAgronomos.Where(q => q.IdEmpresaDePericia == id && !q.Excluido).OrderBy(q => q.Usuario.Nome);

            return Map<TecnicoAgronomoListViewModel[]>(result);
        }
    }
}
