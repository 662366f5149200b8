using ParceiroRural.Domain.Context;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnexosDaOfertaPronta/{id?}")]
    public sealed class AnexosDaOfertaProntaController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public AnexosDaOfertaProntaController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpDelete, Route()]
        public IHttpActionResult Remove(int id)
        {
            var anexo = _context.AnexosDaOfertaPronta.Find(id);
            if (anexo == null)
            {
                return NotFound();
            }

            _context.AnexosDaOfertaPronta.Remove(anexo);
            _context.SaveChanges();

            return Success("Anexo removido com sucesso");
        }
    }
}
