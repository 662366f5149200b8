using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Proagros;
using ParceiroRural.Domain.ViewModels;
using IronBug.Pagination;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;

namespace DraleVel.Api
{

    [RoutePrefix("api/EventosProagro/{id?}")]
    public sealed class EventosProagroController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public EventosProagroController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            var rows = _context.EventosProagro.AsQueryable();

            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                rows = rows.Where(q => q.Descricao.Contains(filter.Search));
            }

            var query = rows.Paginate(filter);
            query.AddSorterField(q => q.Descricao);
            return Page<EventoProagroViewModel>(query);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] EventoProagroViewModel viewModel)
        {
            var eventoProagro = viewModel.Map().To<EventoProagro>();

            if (string.IsNullOrEmpty(eventoProagro.Descricao))
            {
                return Error("O nome do evento é obrigatório");
            }

            if (eventoProagro.Descricao.Length > 50)
            {
                return Error("O nome do evento deve ter no máximo 50 caracteres");
            }

            _context.EventosProagro.AddOrUpdate(eventoProagro);
            _context.SaveChanges();
            return Success("Evento proagro salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var eventoProagro = _context.EventosProagro.Find(id);
            if (eventoProagro is null)
            {
                return NotFound();
            }

            _context.EventosProagro.Remove(eventoProagro);
            _context.SaveChanges();
            return Success("Evento proagro removido com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var eventoProagro = _context.EventosProagro.Find(id);
            return Map<EventoProagroViewModel>(eventoProagro);
        }

        [HttpGet, Route("~/api/EventosProagro/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var eventoProagro = _context.EventosProagro.OrderBy(q => q.Descricao);
            return Map<EventoProagroViewModel[]>(eventoProagro);
        }
    }

}
