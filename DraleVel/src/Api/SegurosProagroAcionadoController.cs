/*
 * Reads and saves the triggered Proagro insurance record of a proposal. Get loads the insurance by
 * proposal id and splits its opinions into read-only ones and one editable opinion, building an
 * unsaved one for the current user when none exists. A helper then turns these into the view
 * model, and Save passes the view model and user id to the injected saver.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Validations;
using ParceiroRural.Domain.ViewModels;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/SegurosProagroAcionado/{id?}")]
    public sealed class SegurosProagroAcionadoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeSeguroProagroAcionado _salvador;

        public SegurosProagroAcionadoController(
            IParceiroRuralContext context,
            ISalvadorDeSeguroProagroAcionado salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id)
        {
            // First throws when the proposal has no insurance record.
            var seguroProagroResult = _context.SegurosProagro
                .First(q => q.IdProposta == id);

            // Opinions split on Editavel: all read-only ones are listed, and only the last
            // editable one is used.
            var pareceres = seguroProagroResult.Pareceres.Where(q => !q.Editavel).ToList();
            // The fallback opinion is never added to the context, so it exists only in the
            // response, linked to the insurance through IdProposta.
            var parecerEditavel = seguroProagroResult?.Pareceres.LastOrDefault(q => q.Editavel) ?? new ParecerDoSeguroProagro
            {
                IdSeguroProagro = seguroProagroResult.IdProposta,
                IdUsuario = Usuario.Id,
                Editavel = true
            };

            var seguroProagroAcionado = seguroProagroResult.SeguroProagroAcionado;
            // A proposal with no triggered record returns a null payload, even though the opinions
            // were already built.
            var viewModel = seguroProagroAcionado == null
                ? null
                : SeguroProagroAcionadoHelper.ToViewModel(seguroProagroAcionado, pareceres, parecerEditavel);

            return Success(viewModel);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody] SeguroProagroAcionadoViewModel viewModel)
        {
            _salvador.Salvar(viewModel, Usuario.Id);
            return Success("Proagro salvo com sucesso");
        }
    }
}
