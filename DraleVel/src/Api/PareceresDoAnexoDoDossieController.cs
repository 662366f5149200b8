using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using IronBug.Mappers;
using System.Data.Entity;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PareceresDoAnexoDoDossie/{id?}")]
    public sealed class PareceresDoAnexoDoDossieController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public PareceresDoAnexoDoDossieController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            var proposta = _context.Propostas
                .Include(q => q.Colaborador)
                .AsNoTracking()
                .FirstOrDefault(q => q.Id == id);

            if (proposta == null)
            {
                return Error("Essa proposta não existe");
            }

            var viewModel = proposta.PareceresDoAnexoDoDossie;

            return Map<ParecerDoAnexoDoDossieViewModel[]>(viewModel);
        }
    }
}
