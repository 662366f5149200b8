using System;
using System.Linq;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Feriados;
using ParceiroRural.Domain.Helpers;
using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.ViewModels;

namespace DraleVel.Api {
    [RoutePrefix("api/Feriados")]
    public sealed class FeriadosController : BaseApiController {
        readonly IParceiroRuralContext _context;
        private readonly ISalvadorDeFeriado _salvador;
        private readonly IRetornadorDeFeriado _retornador;
        private readonly IExcluidorDeFeriado _excluidor;

        public FeriadosController(IParceiroRuralContext context, ISalvadorDeFeriado salvador, IRetornadorDeFeriado retornador, IExcluidorDeFeriado excluidor) {
            _context = context;
            _salvador = salvador;
            _retornador = retornador;
            _excluidor = excluidor;
        }

        [HttpGet]
        [Route]
        public IHttpActionResult List([FromUri] QueryFilter filter) {
            var query = _context.Feriados.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search)) {
                query = query.Where(q => q.Nome.Contains(filter.Search));
            }

            // Pagination is applied after the optional name filter, so paging counts only the
            // matching holidays.
            var page = query.Paginate(filter);

            page.AddSorterField(q => q.Nome);
            return Page<FeriadoViewModel>(page);
        }

        [HttpPost]
        [Route]
        public IHttpActionResult Save([FromBody]FeriadoViewModel viewModel) {
            var feriado = viewModel.Map().To<Feriado>();

            _salvador.Salvar(feriado);

            return Success("Feriado salvo com sucesso");
        }

        [HttpDelete]
        [Route("{id}")]
        public IHttpActionResult Remove(int id) {
            _excluidor.Excluir(id);
            return Success("Feriado removido com sucesso");
        }

        [HttpGet]
        [Route]
        public IHttpActionResult Get(int id) {
            // Find returns null for an unknown id, and that null is passed on to the mapper.
            var feriado = _context.Feriados.Find(id);
            return Map<FeriadoViewModel>(feriado);
        }

        [HttpGet]
        [Route("ListarTodos")]
        public IHttpActionResult ListarTodos() {
            var feriados = _context.Feriados.OrderBy(q => q.Nome);
            return Map<FeriadoViewModel[]>(feriados);
        }

        [HttpGet]
        [Route("RetornarDiaUtil/{dataDaColheita}")]
        public IHttpActionResult RetornarDiaUtil(DateTime dataDaColheita) {
            // The date is moved back one month before the search, e.g. 15/03 becomes 15/02, then
            // steps back day by day until a working day.
            dataDaColheita = dataDaColheita.AddMonths(-1);
            var anoDaData = dataDaColheita.Year;
            // Holidays are fetched only for the year of the shifted date, so a walk-back that
            // crosses into the previous year checks against the wrong year's holidays.
            var feriados = _retornador.RetornarPorAno(anoDaData);

            while (!dataDaColheita.IsWorkingDay(false, feriados))
                dataDaColheita = dataDaColheita.AddDays(-1);

            return Ok(dataDaColheita.ToShortDateString());
        }

        [HttpGet]
        [Route("DiaUtilAnterior/{data}")]
        public IHttpActionResult DiaUtilAnterior(DateTime data) {
            // Zero never equals a real year, so the first pass always loads the holidays for the
            // date's year.
            int anoDaData = 0;
            System.Collections.Generic.List<System.DateTime> feriados = null;

            while (true) {
                // Holidays are reloaded only when the walk crosses into another year, e.g. from
                // 01/01 back to 31/12.
                if (anoDaData != data.Year) {
                    feriados = _retornador.RetornarPorAno(anoDaData = data.Year);
                }

                // The loop ends only when a working day is found, and the given date itself is
                // returned when it already is one.
                if (data.IsWorkingDay(false, feriados)) {
                    return Success(data);
                }

                data = data.AddDays(-1);
            }
        }
    }
}
