using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.PreFormalisticasBndes;
using ParceiroRural.Domain.ViewModels;
using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;

namespace DraleVel.Api
{
    [RoutePrefix("api/ApontamentosDaPrimeiraAnaliseNaGopBndes/{id?}")]
    public sealed class ApontamentosDaPrimeiraAnaliseNaGopBndesController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes _salvador;

        public ApontamentosDaPrimeiraAnaliseNaGopBndesController
        (
            IParceiroRuralContext context,
            ISalvadorDeApontamentoDaPrimeiraAnaliseNaGopBndes salvador
        )
        {
            _context = context;
            _salvador = salvador;
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] ApontamentoDaPrimeiraAnaliseNaGopBndesViewModel[] viewModel)
        {
            var dominios = viewModel.Map().To<ApontamentoDaPrimeiraAnaliseNaGopBndes[]>();

            _salvador.Salvar(dominios, Usuario.Id);
            return Success("Apontamentos salvos com sucesso!");
        }

        [HttpPost]
        [Route("~/api/ApontamentosDaPrimeiraAnaliseNaGopBndes/Ajustar")]
        public async Task<IHttpActionResult> Ajustar([FromBody] ApontamentoDaPrimeiraAnaliseNaGopBndesViewModel[] viewModel)
        {
            var dominios = viewModel.Map().To<ApontamentoDaPrimeiraAnaliseNaGopBndes[]>();

            await _salvador.Ajustar(dominios, Usuario.Id);
            return Success("Apontamentos salvos com sucesso!");
        }

        [HttpGet]
        [Route("~/api/ApontamentosDaPrimeiraAnaliseNaGopBndes/ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id)
        {
            var query = _context.ApontamentosDaPrimeiraAnaliseNaGopBndes.AsNoTracking()
                .Where(q => q.IdPreFormalisticaBndes == id);

            return Map<ApontamentoDaPrimeiraAnaliseNaGopBndesViewModel[]>(query);
        }
    }
}
