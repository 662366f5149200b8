using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/ApontamentosDaSegundaAnaliseNaGopBndes/{id?}")]
    public sealed class ApontamentosDaSegundaAnaliseNaGopBndesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeApontamentoDaSegundaAnaliseNaGopBndes _salvador;

        public ApontamentosDaSegundaAnaliseNaGopBndesController(IParceiroRuralContext context, ISalvadorDeApontamentoDaSegundaAnaliseNaGopBndes salvador)
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] ApontamentoDaSegundaAnaliseNaGopBndesViewModel[] viewModel)
        {
            var apontamentos = viewModel.Map().To<ApontamentoDaSegundaAnaliseNaGopBndes[]>();

            _salvador.Salvar(apontamentos, Usuario.Id);

            return Success("Apontamentos salvos com sucesso!");
        }

        [HttpPost, Route("~/api/ApontamentosDaSegundaAnaliseNaGopBndes/Ajustar")]
        public async Task<IHttpActionResult> Ajustar([FromBody] ApontamentoDaSegundaAnaliseNaGopBndesViewModel[] viewModel)
        {
            var apontamentos = viewModel.Map().To<ApontamentoDaSegundaAnaliseNaGopBndes[]>();

            await _salvador.Ajustar(apontamentos, Usuario.Id);

            return Success("Apontamentos salvos com sucesso!");
        }

        [HttpGet, Route("~/api/ApontamentosDaSegundaAnaliseNaGopBndes/ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var apontamentos = _context.ApontamentosDaSegundaAnaliseNaGopBndes.AsNoTracking()
                .Where(q => q.IdPreFormalisticaBndes == id);

            return this.Map<ApontamentoDaSegundaAnaliseNaGopBndesViewModel[]>(apontamentos);
        }
    }
}
