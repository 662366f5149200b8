using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.InformativosDeCreditoRotativo;
using ParceiroRural.Domain.ViewModels;
using System;
using System.Web;
using System.Web.Http;

namespace DraleVel.Api {
    public sealed class InformativosDeCreditoRotativoController : BaseApiController {
        private readonly IParceiroRuralContext _context;

        public InformativosDeCreditoRotativoController(IParceiroRuralContext context) {
            _context = context;
        }

        [HttpPost]
        [Route("~/api/InformativosDeCreditoRotativo")]
        public IHttpActionResult Apresentar(InformativoDeCreditoRotativoViewModel viewModel) {
            var informativoDeCreditoRotativo = new ParceiroRural.Domain.InformativosDeCreditoRotativo.InformativoDeCreditoRotativo() {
                IdProposta = viewModel.IdProposta,
                IdColaborador = Usuario.Id,
                Data = DateTime.Now,
                Resposta = viewModel.Resposta,
            };

            // Each call adds a new notice, so posting the same answer twice stores two rows.
            _context.InformativosDeCreditoRotativo.Add(informativoDeCreditoRotativo);
            _context.SaveChanges();

            return Success();
        }
    }
}
