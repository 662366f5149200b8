using System.Collections.Generic; 
using System.Linq;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Web.Http;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Finalidades;
using ParceiroRural.Domain.ViewModels; 

namespace DraleVel.Api {
    [RoutePrefix("api/Finalidades/{id?}")]
    public class FinalidadesController : BaseApiController {
        readonly IParceiroRuralContext _context;

        public FinalidadesController(IParceiroRuralContext context) {
            _context = context;
        }

        [HttpPost]
        public IHttpActionResult Save([FromBody]FinalidadeViewModel viewModel) {
            // The id from the request decides the outcome: AddOrUpdate matches on the key, so an
            // existing id updates that row and a new one inserts.
            var finalidade = new Finalidade() {Id = viewModel.Id, IdTipoEmprestimo = viewModel.IdTipoEmprestimo, Codigo = viewModel.Codigo, Nome = viewModel.Nome};
            _context.Finalidades.AddOrUpdate(finalidade);
            _context.SaveChanges();

            return Success();
        }

        [HttpGet]
        public IHttpActionResult List() {
            // Every purpose is returned without filtering or paging.
            DbSet<Finalidade> query = _context.Finalidades;
             
            return Success(query.Select(FinalidadeViewModel.Conveter));
        }
    }
}
