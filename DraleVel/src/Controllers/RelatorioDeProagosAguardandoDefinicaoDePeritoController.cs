/*
 * Serves a unit-selection form and an Excel export. The GET action lists every service unit by
 * name, with 'Todas' first. The POST action passes the chosen unit id, possibly null, to the
 * report generator and returns its output as a file download.
 */
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeProagosAguardandoDefinicaoDePeritoController : BaseController
    {
        #region Campos e construtores

        private readonly IRelatorioDeProagosAguardandoDefinicaoDePerito _relatorio;
        private readonly IParceiroRuralContext _context;


        public RelatorioDeProagosAguardandoDefinicaoDePeritoController(IRelatorioDeProagosAguardandoDefinicaoDePerito relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        #endregion

        #region Métodos publicos

        [HttpGet]
        public ActionResult Index()
        {
            // No per-user restriction is applied here. The list is ordered by name and
            // materialized into a List so that the 'Todas' entry can be inserted at position 0.
            var idUnidadeAtendimento = _context.UnidadesDeAtendimento
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem { Value = q.Id.ToString(), Text = q.Nome })
                .ToList();

            idUnidadeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            ViewBag.IdUnidadeAtendimento = idUnidadeAtendimento;
            return View();
        }

        [HttpPost]
        public ActionResult Index(int? idUnidadeDeAtendimento)
        {
            var arquivo = _relatorio.Gerar(idUnidadeDeAtendimento);

            return ExcelFile(arquivo, "Proagros aguardando definição de perito.xlsx");
        }

        #endregion
    }
}
