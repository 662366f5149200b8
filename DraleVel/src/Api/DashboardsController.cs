using System.Linq;
using System.Threading.Tasks;
using System.Web.Http;
using ParceiroRural.Domain.Dashboard;
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Dashboard.PrePropostasDoLojista;
using ParceiroRural.Domain.Dashboard.Revendas;
using ParceiroRural.Domain.Jobs;
using ParceiroRural.Domain.Bacens;


namespace DraleVel.Api
{
    public sealed class DashboardsController : BaseApiController
    {
        private readonly IGeradorDeDashboard _dashboardParaProposta;
        private readonly IGeradorDeDashboardParaPrePropostaDoLojista _dashboardParaPrePropostaDoLojista;
        private readonly IGeradorDeDashboardRevenda _dashboardRevenda;
        private readonly IJobAtualizarGrupoEconomico _jobAtualizarGrupoEconomico;
        private readonly IJobAtualizarBacen _jobAtualizarBacen;

        public DashboardsController(
            IGeradorDeDashboard dashboardParaProposta,
            IGeradorDeDashboardParaPrePropostaDoLojista dashboardParaPrePropostaDoLojista,
            IGeradorDeDashboardRevenda dashboardRevenda,
            IJobAtualizarGrupoEconomico jobAtualizarGrupoEconomico,
            IJobAtualizarBacen jobAtualizarBacen
        )
        {
            _dashboardParaProposta = dashboardParaProposta;
            _dashboardParaPrePropostaDoLojista = dashboardParaPrePropostaDoLojista;
            _dashboardRevenda = dashboardRevenda;
            _jobAtualizarGrupoEconomico = jobAtualizarGrupoEconomico;
            _jobAtualizarBacen = jobAtualizarBacen;
        }

        [HttpGet, Route("~/api/Dashboards/ListarFiltros")]
        public IHttpActionResult ListarFiltros()
        {
            var filtros = _dashboardParaProposta.ListarFiltros(Usuario.Id);

            return Success(filtros.Select(q => new
            {
                Grupo = q.Grupo(),
                Filtro = q.Filtro(),
                Text = q.Texto(),
                Value = q.Id
            }));
        }

        [HttpGet, Route("~/api/Dashboards/ListarFiltrosPrePropostaDoLojista")]
        public IHttpActionResult ListarFiltrosPrePropostaDoLojista()
        {
            var filtros = _dashboardParaPrePropostaDoLojista.ListarFiltros(Usuario.Id);

            return Success(filtros.Select(q => new
            {
                Grupo = q.Grupo(),
                Filtro = q.Filtro(),
                Text = q.Texto(),
                Value = q.Id
            }));
        }

        [HttpGet, Route("~/api/Dashboards/ListarFiltrosRevenda")]
        public IHttpActionResult ListarFiltrosRevenda()
        {
            var filtros = _dashboardRevenda.ListarFiltros(Usuario.Id);

            return Success(filtros.Select(q => new
            {
                Grupo = q.Grupo(),
                Filtro = q.Filtro(),
                Text = q.Texto(),
                Value = q.Id
            }));
        }


        [HttpGet, Route("~/api/Dashboard/JobAtualizarGrupoEconomico/{documento}")]
        public async Task<IHttpActionResult> JobAtualizarGrupoEconomico(string documento)
        {
            await _jobAtualizarGrupoEconomico.AtualizarAsync(documento);

            return Success();
        }

        [HttpGet, Route("~/api/Dashboard/JobAtualizarBacen/{documento}")]
        public async Task<IHttpActionResult> JobAtualizarBacen(string documento)
        {
            await _jobAtualizarBacen.AtualizarAsync(documento);

            return Success();
        }

    }
}
