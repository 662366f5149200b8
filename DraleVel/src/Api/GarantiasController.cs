using System.Data.Entity.Migrations;
using System.Linq;
using System.Web.Http;
using IronBug.Mappers;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.ViewModels;
using System.Data.Entity;
using System.Collections.Generic;
using ParceiroRural.Domain.Gerais;

namespace DraleVel.Api {
    [RoutePrefix("api/Garantias/{id?}")]
    public sealed class GarantiasController : BaseApiController {
        readonly IParceiroRuralContext _context;

        public GarantiasController(IParceiroRuralContext context) {
            _context = context;
        }

        [HttpGet]
        [Route("~/api/Garantias/ListarPorProposta/{id?}")]
        public IHttpActionResult ListarPorProposta(int id) {
            var query = _context.Garantias
                .AsNoTracking()
                .Include(q => q.TipoDeGarantia)
                .Where(q => q.IdProposta == id);

            // The projection flattens fields of the guarantee type into each item, so the response
            // does not depend on the entity graph.
            return Success(query.Select(q => new {q.Id, q.IdProposta, q.IdTipoGarantia, q.Grau, q.Reforco, q.JustificativaGrau, NomeTipoDeGarantia = q.TipoDeGarantia.Descricao, q.TipoDeGarantia.SolicitarGrau, q.TipoDeGarantia.SolicitarTipoDeInstrumentoDeCredito}));
        }

        [HttpPost]
        [Route()]
        public IHttpActionResult Save([FromBody]GarantiaViewModel viewModel) {
            var garantia = viewModel
                .Map()
                .To<Garantia>();

            // AddOrUpdate matches on the key, so a mapped id that already exists overwrites that
            // guarantee and any other id adds one.
            _context.Garantias.AddOrUpdate(garantia);

            _context.SaveChanges();

            return Success("Garantia salva com sucesso");
        }

        [HttpDelete]
        [Route()]
        public IHttpActionResult Remove(int id) {
            // Find looks in tracked entities first and then in the database, and a missing id
            // returns 404.
            var proposta = _context.Garantias.Find(id);

            if(proposta is null)
                return NotFound();

            _context.Garantias.Remove(proposta);
            _context.SaveChanges();

            return Success("Garantia removida com sucesso");
        }
    }
}
