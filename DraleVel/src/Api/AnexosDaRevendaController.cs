/*
 * Exposes one POST action that passes the posted revenda attachment view models straight to the
 * saver, with no mapping step, and reports success once the save completes.
 */
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.ViewModels;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnexosDaRevenda/{id?}")]
    public sealed class AnexosDaRevendaController : BaseApiController
    {
        private readonly ISalvadorDeAnexosDaRevenda _salvador;

        public AnexosDaRevendaController(ISalvadorDeAnexosDaRevenda salvador)
        {
            _salvador = salvador;
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> Save([FromBody]AnexoDaRevendaViewModel[] viewModel)
        {
            // Any exception from the saver propagates, because nothing here catches it.
            await _salvador.Salvar(viewModel);
            return Success("Anexos salvos com sucesso");
        }
    }
}
