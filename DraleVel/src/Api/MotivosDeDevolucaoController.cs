using IronBug.Mappers;
using IronBug.Pagination;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.MotivosDeDevolucao;
using ParceiroRural.Domain.ViewModels.MotivosDeDevolucao;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Transactions;
using System.Web.Http;
using DraleVel.Controllers;

namespace DraleVel.Api
{
    [RoutePrefix("api/MotivosDeDevolucao/{id?}")]
    public sealed class MotivosDeDevolucaoController : BaseApiController
    {
        private readonly IParceiroRuralContext _context;

        public MotivosDeDevolucaoController(IParceiroRuralContext context)
        {
            _context = context;
        }

        [HttpGet, Route]
        public IHttpActionResult List([FromUri] QueryFilter filter)
        {
            // The search filter is applied to this query, so the total below counts only matching
            // rows.
            var motivosDeDevolucao = _context.MotivosDeDevolucao.AsQueryable();
            if (!string.IsNullOrWhiteSpace(filter.Search))
            {
                motivosDeDevolucao = motivosDeDevolucao.Where(q => q.Nome.Contains(filter.Search));
            }
            var motivosDeDevolucaoPage = motivosDeDevolucao.Paginate(filter);
            motivosDeDevolucaoPage.AddSorterField<string>(q => q.Nome);

            // Only Id and Nome are sent back for each row of the page.
            var MotivosDeDevolucaoResponse = motivosDeDevolucaoPage.Select(m => new MotivoDeDevolucaoResponse { Id = m.Id, Nome = m.Nome });
               
            return Success(new { 
                data = MotivosDeDevolucaoResponse,
                total = motivosDeDevolucao.Count()
            });
        }

        [HttpPost, Route]
        public IHttpActionResult Save([FromBody] MotivoDeDevolucaoRequest request)
        {
            // The entity is built field by field from the request; with Id set to 0 AddOrUpdate
            // inserts it.
            var motivoDeDevolucao = new MotivoDeDevolucao
            {
                Id = request.Id,
                Nome = request.Nome,
            };
            if (string.IsNullOrEmpty(motivoDeDevolucao.Nome))
            {
                return Error("O nome do motivo é obrigatória");
            }
            // The limit checked here is 200 characters.
            if (motivoDeDevolucao.Nome.Length > 200)
            {
                return Error("O motivo deve ter no máximo 50 caracteres");
            }

            _context.MotivosDeDevolucao.AddOrUpdate(motivoDeDevolucao);
            _context.SaveChanges();
            return Success("Motivo de devolução salvo com sucesso");
        }

        [HttpDelete, Route]
        public IHttpActionResult Remove(int id)
        {
            var motivoDeDevolucao = _context.MotivosDeDevolucao.Find(id);
            if (motivoDeDevolucao == null)
            {
                return NotFound();
            }
            _context.MotivosDeDevolucao.Remove(motivoDeDevolucao);
            _context.SaveChanges();
            return Success("Motivo de devolução removido com sucesso");
        }

        [HttpPost, Route("~/api/MotivosDeDevolucao/Mesclar")]
        public IHttpActionResult Mesclar([FromBody] MotivoDeDevolucaoDeMesclagemRequest request)
        {
            // A null MotivosDeDevolucao list throws at this point.
            var idsMotivosDeDevolucao = request.MotivosDeDevolucao.Select(q => q.Id).Where(q => q != request.Id).ToList();

            // These queries are deferred and run inside the transaction when they are enumerated.
            var motivosDeDevolucao = _context.MotivosDeDevolucao.Where(q => idsMotivosDeDevolucao.Contains(q.Id));
            // Uses are moved before any reason is deleted, so no remaining row points at a removed
            // reason.
            var motivoDeDevolucaoDaAnaliseSuregs = _context.MotivosDeDevolucaoDaAnaliseSureg.Where(q => idsMotivosDeDevolucao.Contains(q.IdMotivoDeDevolucao));

            using (TransactionScope scope = new TransactionScope())
            {
                foreach (var motivoDeDevolucaoDaAnaliseSureg in motivoDeDevolucaoDaAnaliseSuregs)
                    motivoDeDevolucaoDaAnaliseSureg.IdMotivoDeDevolucao = request.Id;

                // This save must come before the removal so the repointed rows are written before
                // their old reasons go away.
                _context.SaveChanges();

                _context.MotivosDeDevolucao.RemoveRange(motivosDeDevolucao);
                _context.SaveChanges();
                // Without Complete, disposing the scope rolls back both saves.
                scope.Complete();
            }
            
            return Success("Motivos de devolução mesclados com sucesso");
        }
    }
}
