/*
 * Exposes one POST action that maps the posted lojista pre-proposal attachment view models to an
 * AnexoDaPrePropostaDoLojista array with the IronBug mapper. It then awaits the saver before
 * reporting success.
 */
using IronBug.Mappers;
using ParceiroRural.Domain.Lojistas;
using ParceiroRural.Domain.ViewModels;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/AnexosDaPrePropostaDoLojista/{id?}")]
    public sealed class AnexosDaPrePropostaDoLojistaController : BaseApiController
    {
        private readonly ISalvadorDeAnexosDaPrePropostaDoLojista _salvador;

        public AnexosDaPrePropostaDoLojistaController(ISalvadorDeAnexosDaPrePropostaDoLojista salvador)
        {
            _salvador = salvador;
        }

        [HttpPost]
        [Route]
        public async Task<IHttpActionResult> Save([FromBody]AnexoDaPrePropostaDoLojistaViewModel[] viewModel)
        {
            // The saver receives only the mapped domain objects, so fields missing from the
            // mapping never reach it.
            var anexos = viewModel.Map().To<AnexoDaPrePropostaDoLojista[]>();
            await _salvador.Salvar(anexos);
            return Success("Anexos salvos com sucesso");
        }
    }
}
