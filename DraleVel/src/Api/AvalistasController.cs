using ParceiroRural.Domain.Avalistas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels.Avalistas;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api {
    [RoutePrefix("api/Avalistas")]
    public sealed class AvalistasController : BaseApiController {
        readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeAvalista _salvador;

        public AvalistasController(IParceiroRuralContext context, ISalvadorDeAvalista salvador) {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet]
        [Route("ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id) {
            // Read-only list: entities are not tracked, and Associado is loaded eagerly because
            // the response converter reads it.
            var query = _context.Avalistas.AsNoTracking().Include(a => a.Associado).Where(q => q.IdProposta == id).ToList();

            return Success(query.Select(AvalistaResponse.Converter));
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> Save([FromBody]AvalistaRequest request) {
            // The saver reports success or an error message instead of throwing, so a failed save
            // becomes an Error response.
            var (sucesso, erro) = await _salvador.SalvarAsync(request);

            return sucesso ? Success("Avalista salvo com sucesso") : Error(erro);
        }

        [HttpDelete]
        [Route("{id}")]
        public IHttpActionResult Remove(int id) {
            // Guarantees are loaded with the guarantor because they are removed together; a
            // missing id yields 404 before anything changes.
            var avalista = _context.Avalistas.Include(q => q.Garantias).FirstOrDefault(q => q.Id == id);
            if(avalista is null)
                   return NotFound();
           
            // Guarantees go first so that deleting the guarantor does not leave rows pointing at
            // it; both removals commit in one SaveChanges.
            if(avalista.Garantias.Count > 0)
                _context.Garantias.RemoveRange(avalista.Garantias);
            
            _context.Avalistas.Remove(avalista);
            _context.SaveChanges();

            return Success("Avalista removido com sucesso");
        }
    }
}
