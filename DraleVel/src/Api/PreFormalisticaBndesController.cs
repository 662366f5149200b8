/*
 * Receives a BNDES pre-formalisation form over HTTP POST, maps the view model onto the domain
 * entity and hands it to the injected saver along with the calling user's id, then confirms that
 * the proposal went to the first analysis at the GOP.
 */
using IronBug.Mappers;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.ViewModels;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/PreFormalisticaBndes/{id?}")]
    public sealed class PreFormalisticaBndesController : BaseApiController
    {
        private readonly ISalvadorDePreFormalisticaBndes _salvador;

        public PreFormalisticaBndesController(ISalvadorDePreFormalisticaBndes salvador)
        {
            _salvador = salvador;
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] PreFormalisticaBndesViewModel viewModel)
        {
            var preFormalistica = viewModel.Map().To<PreFormalisticaBndes>();

            _salvador.Salvar(preFormalistica, Usuario.Id);

            return Success("Proposta encaminhada para 1ª análise na GOP!");
        }
    }
}
