using System;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Web.Http;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.ViewModels.TiposDeCulturaDaCedulaDeProdutorRural;

namespace DraleVel.Api
{
    /// <summary>
    /// Measurement-unit lookups for producer credit notes: fetch, paged search, save and soft
    /// delete. Lists leave out deleted entries.
    /// </summary>
    [RoutePrefix("api/TiposDeMedidaDaCedulaDoProdutorRural")]
    public sealed class TiposDeMedidaDaCedulaDoProdutorRuralController : BaseApiController
    {
        private readonly IParceiroRuralContext _contexto;
        private readonly IExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural _excluidor;

        public TiposDeMedidaDaCedulaDoProdutorRuralController(IParceiroRuralContext contexto,
            IExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural excluidor)
        {
            _contexto = contexto;
            _excluidor = excluidor;
        }

        [Route("{id}")]
        [HttpGet]
        public IHttpActionResult Buscar(int id)
        {
            // Find goes by key without the deleted filter, so a soft-deleted entry can still be
            // fetched here.
            var tipo = _contexto.TiposDeMedidaDaCedulaDeProdutorRural.Find(id);

            if (tipo == null)
            {
                return NotFound();
            }

            return Ok(new TipoDeMedidaDaCedulaDoProdutorRuralViewModel { Id = tipo.Id, Nome = tipo.Nome });
        }

        [Route]
        [HttpGet]
        public IHttpActionResult Listar([FromUri] QueryFilter filtro)
        {
            var query = _contexto.TiposDeMedidaDaCedulaDeProdutorRural.NaoExcluidos();

            if (!string.IsNullOrWhiteSpace(filtro.Search))
            {
                // An empty or whitespace-only search leaves the list unfiltered rather than
                // matching nothing.
                query = query.Where(q => q.Nome.Contains(filtro.Search));
            }

            var pagedQuery = query
                .Select(t => new { t.Id, t.Nome })
                .Paginate(filtro);

            // Sorting by name is registered on the paged query after projection, so the sorter
            // works on the anonymous shape.
            pagedQuery.AddSorterField(q => q.Nome);

            return Page(pagedQuery);
        }

        [Route("{id}")]
        [HttpDelete]
        public IHttpActionResult Remover(int id)
        {
            // Deleted entries are also found here, so removing one twice reaches the remover again
            // instead of returning NotFound.
            var tipo = _contexto.TiposDeMedidaDaCedulaDeProdutorRural.Find(id);

            if (tipo == null)
            {
                return NotFound();
            }

            _excluidor.Excluir(tipo);

            return Ok("Tipo de medida da CPR excluído.");
        }

        [Route]
        [HttpPost]
        public IHttpActionResult Salvar(TipoDeMedidaDaCedulaDoProdutorRuralViewModel model)
        {
            // Only non-deleted entries are matched, so posting the id of a deleted or unknown
            // entry creates a new one and does not revive the old row.
            var tipo = _contexto.TiposDeMedidaDaCedulaDeProdutorRural
                .NaoExcluidos()
                .SingleOrDefault(t => t.Id == model.Id);

            if (tipo == null)
            {
                tipo = new TipoDeMedidaDaCedulaDoProdutorRural();
                _contexto.TiposDeMedidaDaCedulaDeProdutorRural.Add(tipo);
            }

            // The name is written without checks; a null or empty name goes straight to
            // SaveChanges.
            tipo.Nome = model.Nome;
            _contexto.SaveChanges();
            return Ok();
        }

        [Route("todos")]
        [HttpGet]
        public IHttpActionResult ListarTodos()
        {
            // Not paged, so every non-deleted entry is returned in one response.
            var tipos = _contexto.TiposDeMedidaDaCedulaDeProdutorRural
                .NaoExcluidos()
                .Select(t => new { t.Id, t.Nome});

            return Ok(tipos);
        }
    }
}
