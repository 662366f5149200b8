using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    /// <summary>
    /// The optional id segment lets one prefix serve both collection calls and single-item calls,
    /// with Route picking the action by verb and whether an id is given.
    /// </summary>
    [RoutePrefix("api/FontesDeRecurso/{id?}")]
    public sealed class FontesDeRecursoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeFonteDeRecurso _salvador;

        public FontesDeRecursoController(IParceiroRuralContext context, ISalvadorDeFonteDeRecurso salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            IQueryable<FonteDeRecurso> query = _context.FontesDeRecurso;

            // Blank or whitespace-only search text applies no filter, so every source is listed.
            if (!string.IsNullOrWhiteSpace(filter.Search))
                query = query.Where(q => q.Descricao.Contains(filter.Search));

            var pagedQuery = query.Paginate(filter);
            // Results are sorted by description so that each page is stable.
            pagedQuery.AddSorterField(q => q.Descricao);
            return Page<FonteDeRecursoViewModel>(pagedQuery);
        }

        [HttpPost, Route]
        public IHttpActionResult Add([FromBody]FonteDeRecursoViewModel viewModel)
        {
            var fonteDeRecurso = viewModel.Map().To<FonteDeRecurso>();

            // The save goes through the saver, not straight to the context, so any rules it
            // applies run before anything is stored.
            _salvador.Salvar(fonteDeRecurso);
            
            return Success("Fonte de recurso salva com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var fonteDeRecurso = _context.FontesDeRecurso.Find(id);
            // An unknown id returns 404 rather than attempting a delete.
            if (fonteDeRecurso == null) return NotFound();
            _context.FontesDeRecurso.Remove(fonteDeRecurso);
            _context.SaveChanges();
            return Success("Fonte de recurso removida com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var fonteFonteDeRecurso = _context.FontesDeRecurso.Find(id);
            // Find returns null for an unknown id, and that null is passed to the mapper
            // unchecked.
            return Map<FonteDeRecursoViewModel>(fonteFonteDeRecurso);
        }
    }
}
