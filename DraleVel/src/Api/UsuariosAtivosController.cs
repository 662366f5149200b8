using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Transactions;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;

namespace DraleVel.Api
{
    [RoutePrefix("api/UsuariosAtivos/{id?}")]
    public sealed class UsuariosAtivosController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public UsuariosAtivosController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // A user counts as signed in only while a session row exists; AsNoTracking fits
            // because this list is read-only.
            var query = _context.Usuarios.Include(q => q.Sessao).Include(q => q.Colaborador).Include(q => q.TecnicoAgronomo).AsNoTracking().Where(q => q.Sessao != null);

            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Nome.Contains(filter.Search) || q.Login.Contains(filter.Search) || q.Email.Contains(filter.Search));

            var paginatedQuery = query.Paginate(filter);

            paginatedQuery.AddSorterField(q => q.Nome);
            paginatedQuery.AddSorterField(q => q.Email);
            paginatedQuery.AddSorterField(q => q.Login);
            // Sorting by "DataDoUltimoLogin" uses the session's login time, not the user's own
            // field.
            paginatedQuery.AddSorterField("DataDoUltimoLogin", q => q.Sessao.DataDoLogin);

            // ToList runs the query first so the date can be formatted in memory, since ToString
            // with a format cannot become SQL.
            IEnumerable<object> page = paginatedQuery.ToList().Select(q => new { q.Id, q.Nome, q.Login, q.Email, AdministradorCorporativo = q.Colaborador != null, TecnicoAgronomo = q.TecnicoAgronomo != null, DataDoUltimoLogin = q.Sessao.DataDoLogin.ToString("MM/dd/yyyy HH:mm:ss") });

            return Success(new { Query = page, paginatedQuery.Total });
        }

        /// <summary>
        /// Ending a session deletes the session row, which also drops the user from the signed-in
        /// list above.
        /// </summary>
        [HttpGet, Route("~/api/UsuariosAtivos/Deslogar/{id}")]
        public IHttpActionResult Deslogar(int id)
        {
            // Only the first session found for the user is removed.
            var session = _context.SessoesDoUsuario.FirstOrDefault(q => q.IdUsuario == id);

            if (session == null)
                return Error("Não foi possível achar esse usuário");

            _context.SessoesDoUsuario.Remove(session);
            _context.SaveChanges();

            return Success("Usuário deslogado com sucesso");
        }
    }
}
