using System.Web;
using System.Web.Http;
using ParceiroRural.Domain.GruposEconomicos; 

namespace DraleVel.Api {
    public sealed class GruposEconomicosController : BaseApiController {
        readonly IApresentadorDeGrupoEconomico _apresentador;

        public GruposEconomicosController(IApresentadorDeGrupoEconomico apresentador) {
            _apresentador = apresentador;
        }

        [HttpGet]
        [Route("~/api/GruposEconomicos/Apresentar/{contaCorrente}/{idProposta?}")]
        public IHttpActionResult Apresentar(string contaCorrente, int? idProposta = null) {
            return Success(_apresentador.Apresentar(contaCorrente, idProposta));
        }
    }
}
