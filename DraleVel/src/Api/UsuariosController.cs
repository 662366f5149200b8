using System;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Web.Http;
using IronBug.Helpers;
using IronBug.Mappers;
using IronBug.Pagination;
using IronBug.Security;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels.Filters;

namespace DraleVel.Api
{
    [RoutePrefix("api/Usuarios/{id?}")]
    public sealed class UsuariosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public UsuariosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Reactivating only sets the last-login time to now; the Ativo flag is not changed here.
        /// </summary>
        [HttpGet, Route("~/api/Usuarios/Ativar/{id}")]
        public IHttpActionResult Ativar(int id)
        {
            var user = _context.Usuarios.FirstOrDefault(q => q.Id == id);

            if (user == null)
                return Error("Não foi possível achar esse usuário");

            // Local server time is used, not UTC.
            user.DataDoUltimoLogin = DateTime.Now;
            _context.SaveChanges();

            return Success("Usuário ativado com sucesso");
        }

        [HttpGet, Route("~/api/Usuarios/ListarParaAssumirIdentidade")]
        public IHttpActionResult ListarParaAssumirIdentidade([FromUri] AssumirIdentidadeQueryFilter filter)
        {
            // Only users with Ativo set are offered for taking over their identity.
            var query = _context.Usuarios.Include(q => q.Colaborador.Perfis).Include(q => q.UsuariosUnidadeDeAtendimento)
                                      .Where(q => q.Ativo).AsNoTracking()
                                      .OrderBy(q => q.Nome);

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search) || q.Login.Contains(filter.Search) ||
                                        q.Email.Contains(filter.Search)).OrderBy(q => q.Nome);

            // Keeps users linked to the given branch through the user–branch join rows.
            if (filter.IdUnidadeDeAtendimento != null)
                query = query.Where(q => q.UsuariosUnidadeDeAtendimento.Any(r => r.IdUnidadeAtendimento == filter.IdUnidadeDeAtendimento)).OrderBy(q => q.Nome);

            var paginatedQuery = query.Paginate(filter);

            paginatedQuery.AddSorterField(q => q.Nome);
            paginatedQuery.AddSorterField(q => q.Email);
            paginatedQuery.AddSorterField(q => q.Login);

            // Profiles are computed in memory by the helper, cast to TipoDeUsuario and joined into
            // one comma-separated string of display names.
            var page = paginatedQuery.ToList().Select(q => new { q.Id, q.Nome, q.Login, q.Email,
                Perfis = string.Join(", ", UsuarioHelper.MeusPerfis(q).Cast<ParceiroRural.Domain.Contas.Enums.TipoDeUsuario>().Select(t => t.DisplayName())) }).ToList();

            return Success(new { Query = page, paginatedQuery.Total });
        }
    }
}
