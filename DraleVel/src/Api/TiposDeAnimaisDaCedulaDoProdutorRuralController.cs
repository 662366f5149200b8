using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;

namespace DraleVel.Api
{
    /// <summary>
    /// Animal-type lookups; unlike measurement units these carry an active flag, and the full list
    /// shows only active entries.
    /// </summary>
    [RoutePrefix("api/TiposDeAnimaisDaCedulaDoProdutorRural")]
    public sealed class TiposDeAnimaisDaCedulaDoProdutorRuralController : BaseApiController
    {
        private readonly IParceiroRuralContext _contexto;        
        private readonly IExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural _excluidor;

        public TiposDeAnimaisDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto, 
            IExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural excluidor)
        {
            _contexto = contexto;
            _excluidor = excluidor;
        }

        [Route("{id}")]
        [HttpGet]
        public IHttpActionResult Buscar(int id)
        {
            // Find ignores the deleted filter, so soft-deleted animal types are still returned by
            // id.
            var tipo = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.Find(id);

            if(tipo == null)
            {
                return NotFound();
            }

            return Ok(TipoDeAnimalDaCedulaDoProdutorRuralViewModel.Converter(tipo));
        }

        [Route]
        [HttpGet]
        public IHttpActionResult Listar([FromUri] QueryFilter filtro)
        {
            var query = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.NaoExcluidos();

            if (!string.IsNullOrWhiteSpace(filtro.Search))
            {
                query = query.Where(q => q.Nome.Contains(filtro.Search));
            }

            // The active flag is projected so the paged list shows inactive entries with their
            // state, while the full list drops them.
            var pagedQuery = query
                .Select(t => new { t.Id, t.Nome, t.Ativo })
                .Paginate(filtro);

            pagedQuery.AddSorterField(q => q.Nome);

            return Page(pagedQuery);
        }

        [Route("{id}")]
        [HttpDelete]
        public IHttpActionResult Remover(int id)
        {
            // A second delete of the same id also reaches the remover, since Find still sees
            // soft-deleted rows.
            var tipo = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.Find(id);

            if (tipo == null)
            {
                return NotFound();
            }

            _excluidor.Excluir(tipo);

            return Ok("Tipo de animal da CPR excluído.");
        }

        [Route]
        [HttpPost]
        public IHttpActionResult Salvar(TipoDeAnimalDaCedulaDoProdutorRuralViewModel model)
        {
            // An id that is unknown or already deleted produces a new entry rather than an update.
            var tipo = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural
                .NaoExcluidos()
                .SingleOrDefault(t => t.Id == model.Id);

            if (tipo == null)
            {
                tipo = new TipoDeAnimalDaCedulaDoProdutorRural();
                _contexto.TiposDeAnimaisDaCedulaDeProdutorRural.Add(tipo);
            }

            tipo.Nome = model.Nome;
            // The active flag comes from the request on every save, so an omitted value takes the
            // model's default.
            tipo.Ativo = model.Ativo;
            _contexto.SaveChanges();
            return Ok();
        }

        [Route("todos")]
        [HttpGet]
        public IHttpActionResult ListarTodos()
        {
            // Filters deleted and then inactive entries, so this list feeds choices for new notes.
            var tiposDeCultura = _contexto.TiposDeAnimaisDaCedulaDeProdutorRural
                .NaoExcluidos()
                .Ativos()
                .Select(t => new { t.Id, t.Nome });

            return Ok(tiposDeCultura);
        }        
    }
}
