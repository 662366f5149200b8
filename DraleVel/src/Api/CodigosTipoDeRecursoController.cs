using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Gerais.Enums;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api
{
    [RoutePrefix("api/CodigosTipoDeRecurso/{id?}")]
    public sealed class CodigosTipoDeRecursoController : BaseApiController
    {
        readonly IParceiroRuralContext _context;

        public CodigosTipoDeRecursoController(IParceiroRuralContext context)
        {
            _context = context;
        }
        
        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] CodigoTipoDeRecursoViewModel[] viewModel)
        {
            var codigos = viewModel
                .Map().To<CodigoTipoDeRecurso[]>();

            // AddOrUpdate matches on the key, so each posted code updates an existing row or
            // inserts a new one.
            _context.CodigosTipoDeRecurso.AddOrUpdate(codigos);
            _context.SaveChanges();
            
            return Success("Tipo de recurso salvo com sucesso");
        }

        [HttpGet]
        [Route("~/api/CodigosTipoDeRecurso/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var tiposDeRecurso = System.Enum.GetValues(typeof(TipoDeRecurso)).Cast<TipoDeRecurso>();
            var query = _context.CodigosTipoDeRecurso.OrderBy(q => q.Id).ToList();
            
            // Any enum value without a stored row gets an empty placeholder so every resource type
            // is listed; placeholders are not saved.
            foreach (var tipoDeRecurso in tiposDeRecurso) {
                // Skips values that already have a stored code.
                if (!query.All(q => q.Id != tipoDeRecurso)) continue;
                
                query.Add(new CodigoTipoDeRecurso {
                    Id = tipoDeRecurso
                });
            }

            return Map<CodigoTipoDeRecursoViewModel[]>(query);
        }
    }
}
