/*
 * Serves the Proagro screens to signed-in users. Index gathers dropdown data for the view's script
 * and hands it over as one object in ViewBag.Json. That data covers service units, loan types and
 * active culture types. Details loads a single proposal together with the chain of related Proagro
 * data its view reads. If no proposal has that id, the user is redirected to the dashboard.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    [Authorize]
    public sealed class ProagroController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public ProagroController(IParceiroRuralContext context) => _context = context;

        public ActionResult Index()
        {
            IQueryable<UnidadeDeAtendimento> unidades = _context.UnidadesDeAtendimento;

            // Users flagged as proposal creators see only the units whose ids are in their own
            // list; all other users see every unit.
            if (Usuario.ECriadorProposta)
                unidades = unidades.Where(q => Usuario.IdsDasUnidades.Contains(q.Id));

            var idsEmOrdemAlfabetica = unidades.ToDropdown();
            var tiposEmprestimo = _context.TiposDeEmprestimo.ToDropdown();
            // Only culture types that are active and not deleted are listed, sorted by
            // description. They are read without change tracking and projected to Id and Nome
            // pairs.
            var tiposCultura = _context.TiposDeCultura
                                       .AsNoTracking()
                                       .Where(q => q.Ativo && !q.Excluido)
                                       .OrderBy(t => t.Descricao)
                                       .Select(q => new ParceiroRural.Domain.ViewModels.DropdownViewModel
                                       {
                                           Id = q.Id,
                                           Nome = q.Descricao
                                       })
                                       .ToList();

            // The three lists are packed into one anonymous object under fixed property names.
            ViewBag.Json = new
            {
                IdsEmOrdemAlfabetica = idsEmOrdemAlfabetica,
                TiposDeEmprestimo = tiposEmprestimo,
                TiposDeCultura = tiposCultura
            };

            return View();
        }

        public ActionResult Details(int id)
        {
            // Each Include brings in a navigation path the view reads, down to the expert user on
            // each technical manager's complement. Each Include loads every property along its
            // path.
            var proposta = _context.Propostas
                .Include(q => q.Associado)
                .Include(q => q.UnidadeDeAtendimento)
                .Include(q => q.TipoDeSubcultura)
                .Include(q => q.TecnicoAgronomo)
                .Include(q => q.TecnicoAgronomo.Usuario)
                .Include(q => q.TecnicoAgronomo.Usuario.Telefones)
                .Include(q => q.TipoDeSubcultura.TipoDeCultura)
                .Include(q => q.Proagro.ProagroSolicitacao)
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.Cidade)
                .Include(q => q.Proagro.ProagroSolicitacao)
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao)
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.EventoProagro)
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico)
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico.Select(r => r.Perito))
                .Include(q => q.Proagro.ProagroSolicitacao.ProagroAnaliseSolicitacao.ComplementosDoGerenteTecnico.Select(r => r.Perito.Usuario))
                .FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return RedirecionarParaDashboard();

            return View(proposta);
        }
    }
}
