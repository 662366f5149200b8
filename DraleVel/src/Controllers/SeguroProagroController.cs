using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Dashboard.Proagros;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Helpers;
using System.Data.Entity;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    [Authorize]
    public sealed class SeguroProagroController : BaseController
    {
        private readonly IParceiroRuralContext _context;
        private readonly IGeradorDeDashboardParaSeguroProagro _dashboard;

        public SeguroProagroController(IParceiroRuralContext context, IGeradorDeDashboardParaSeguroProagro dashboard)
        {
            _context = context;
            _dashboard = dashboard;
        }

        /// <summary>
        /// The claims list; the Dashboard's counters open it with their IdFiltro.
        /// </summary>
        public ActionResult Index(int idFiltro = 0)
        {
            IQueryable<UnidadeDeAtendimento> unidades = _context.UnidadesDeAtendimento;

            if (Usuario.ECriadorProposta)
                unidades = unidades.Where(q => Usuario.IdsDasUnidades.Contains(q.Id));

            ViewBag.IdFiltro = idFiltro;
            ViewBag.Filtros = _dashboard.ListarFiltros(Usuario.Id).ToList();
            ViewBag.Json = new
            {
                IdsEmOrdemAlfabetica = unidades.ToDropdown(),
                TiposDeEmprestimo = _context.TiposDeEmprestimo.ToDropdown()
            };

            return View();
        }

        /// <summary>
        /// The claim of a proposal (a new one when the proposal has none), its transitions, its
        /// triggering and its opinions.
        /// </summary>
        public ActionResult Create(int id)
        {
            var proposta = _context.Propostas
                .Include(q => q.Associado)
                .Include(q => q.SeguroProagro.Pareceres.Select(p => p.Usuario))
                .FirstOrDefault(q => q.Id == id);

            if (proposta == null)
                return RedirecionarParaDashboard();

            ViewBag.TiposDeAdDoSolo = _context.TiposDeAdDoSolo.ToDropdown();

            return View(proposta);
        }
    }
}
