using System.Data.Entity.Migrations;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Anexos;

namespace DraleVel.Api
{
    [Route("api/[controller]")]
    public sealed class ConfiguracoesPrioridadeAnaliseController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public ConfiguracoesPrioridadeAnaliseController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route("~/api/ConfiguracoesPrioridadeAnalise/ListarTodas")]
        public IHttpActionResult ListarTodas()
        {
            var configuracoes = _context.ConfiguracoesPrioridadeAnalise.OrderBy(q => q.Prioridade);
            return Json(configuracoes);
        }

        [HttpGet, Route("~/api/ConfiguracoesPrioridadeAnalise/Recuperar")]
        public IHttpActionResult Recuperar()
        {
            var analisesDotNet = _context.ConfiguracoesPrioridadeAnalise.Select(q => new { Prioridade = q.Prioridade, Cor = q.Cor, StatusAnexo = q.StatusAnexo }).ToList();
            return Success(analisesDotNet);
        }

        [HttpPost, Route("~/api/ConfiguracoesPrioridadeAnalise/Save")]

        public IHttpActionResult Save([FromBody] ConfiguracaoPrioridadeAnaliseViewModel[] viewModel)
        {
            foreach (ConfiguracaoPrioridadeAnaliseViewModel item in viewModel)
            {
                var teste = new ConfiguracaoPrioridadeAnalise();
                teste.Cor = item.Cor.Replace("#", "");
                teste.Prioridade = item.Prioridade;
                teste.StatusAnexo = item.StatusAnexo;

                _context.ConfiguracoesPrioridadeAnalise.AddOrUpdate(teste);
            }
            _context.SaveChanges();
            return Success();
        }
    }
}
