using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.Filters;
using System;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;

namespace DraleVel.Api
{

    [RoutePrefix("api/RenovacoesSimplificadas/{id?}")]
    public sealed class RenovacoesSimplificadasController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeDashboardParaRenovacaoSimplificada _dashboard;

        public RenovacoesSimplificadasController(
            IParceiroRuralContext context,
            IGeradorDeDashboardParaRenovacaoSimplificada dashboard)
        {
            _context = context;
            _dashboard = dashboard;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] RenovacaoSimplificadaQueryFilter filter)
        {
            var dashboards = _dashboard.ListarFiltros(Usuario.Id);
            var dashboard = dashboards.FirstOrDefault(q => q.Id == filter.IdFiltro) ??
                dashboards.First();

            var rows = _context.RenovacoesSimplificadas.AsNoTracking()
                .Where(dashboard.Predicate());

            if (filter.IdUnidadeDeAtendimento.HasValue)
            {
                rows = rows.Where(q => q.Associado.IdUnidadeAtendimento == filter.IdUnidadeDeAtendimento);
            }

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                rows = rows.Where(q => q.Id.ToString() == filter.Search || q.Associado.Nome.Contains(filter.Search) || q.Associado.Documento == filter.Search || q.Associado.ContaCorrente == filter.Search);
            }

            var query = rows.Paginate(filter);
            query.AddSorterField(q => q.Data);
            return Page<RenovacaoSimplificadaViewModel>(query);
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var renovacao = _context.RenovacoesSimplificadas.Find(id);
            if (renovacao is null)
            {
                return Success();
            }

            renovacao.DataDeCancelamento = DateTime.Now;
            _context.RenovacoesSimplificadas.AddOrUpdate(renovacao);
            _context.SaveChanges();
            return Success("Pré-proposta cancelada com sucesso");
        }
    }

}
