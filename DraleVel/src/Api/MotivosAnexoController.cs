using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.ViewModels.MotivosDeDevolucao;
using ParceiroRural.Domain.Context;
using System;
using System.Collections.Generic;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using DraleVel.Controllers;
using System.Data.Entity;
using IronBug.Mappers;
using IronBug.Pagination;

namespace DraleVel.Api
{
    [RoutePrefix("api/MotivosAnexo/{id?}")]
    public sealed class MotivosAnexoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public MotivosAnexoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // The context set is queried with tracking on, unlike the menu list.
            IQueryable<MotivoAnexo> query = _context.MotivosAnexo;
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                // Blank or whitespace-only search text skips this filter, so every reason is
                // paged.
                query = query.Where(q => q.Descricao.Contains(filter.Search));
            }
            var motivosAnexoPage = query.Paginate(filter);
            motivosAnexoPage.AddSorterField<string>(q => q.Descricao);
            return Page<MotivoAnexoViewModel>(motivosAnexoPage);
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] MotivoAnexoViewModel viewModel)
        {
            var motivoAnexo = viewModel.Map().To<MotivoAnexo>();
            // The length check below would throw on a null description, so this test has to run
            // first.
            if (string.IsNullOrEmpty(motivoAnexo.Descricao))
            {
                return Error("A descrição do motivo é obrigatória");
            }
            // A 200-character description is accepted; 201 is rejected.
            if(motivoAnexo.Descricao.Length > 200)
            {
                return Error("A descrição do motivo deve ter no máximo 200 caracteres");
            }

            // A posted id that matches an existing row updates it; otherwise a new row is
            // inserted.
            _context.MotivosAnexo.AddOrUpdate(motivoAnexo);
            _context.SaveChanges();
            return Success("Motivo anexo salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            // A missing id gives 404 rather than a remove that does nothing.
            var motivoAnexo = _context.MotivosAnexo.Find(id);
            if (motivoAnexo == null)
            {
                return NotFound();
            }
            _context.MotivosAnexo.Remove(motivoAnexo);
            _context.SaveChanges();
            return Success("Motivo anexo removido com sucesso");
        }

        [HttpGet, Route]
        public IHttpActionResult Get(int id)
        {
            var motivoAnexo = _context.MotivosAnexo.Find(id);
            // For an unknown id the mapper is given null.
            return this.Map<MotivoAnexoViewModel>(motivoAnexo);
        }

        [HttpGet, Route("~/api/MotivosAnexo/ListarTodos")]
        public IHttpActionResult ListarTodos()
        {
            var motivosAnexo = _context.MotivosAnexo.OrderBy(q => q.Descricao);
            return this.Map<MotivoAnexoViewModel[]>(motivosAnexo);
        }
  }
}
