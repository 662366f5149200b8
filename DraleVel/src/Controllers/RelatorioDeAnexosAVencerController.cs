/*
 * Serves the attachments-due report. GET lists the service units ordered by name, headed by a
 * "Todas" entry with no value. POST passes the logged-in user's id, the dates and the unit to the
 * report generator and returns an Excel download.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Relatorios;
using System;
using System.Linq;
using System.Web.Mvc;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDeAnexosAVencerController : BaseController
    {
        private readonly IRelatorioDeAnexosAVencer _relatorio;
        private readonly IParceiroRuralContext _context;

        public RelatorioDeAnexosAVencerController(IRelatorioDeAnexosAVencer relatorio, IParceiroRuralContext context)
        {
            _relatorio = relatorio;
            _context = context;
        }

        public ActionResult Index()
        {
            var filtrosUnidades = _context.UnidadesDeAtendimento.OrderBy(q => q.Nome).Select(q => new SelectListItem
            {
                Value = q.Id.ToString(),
                Text = q.Nome
            }).ToList();
            filtrosUnidades.Insert(0, new SelectListItem { Value = null, Text = "Todas" });
            ViewBag.IdUnidadeAtendimento = filtrosUnidades;

            return View();
        }

        [HttpPost]
        public ActionResult Index(DateTime? dataInicial, DateTime? dataFinal, int? idUnidadeAtendimento)
        {
            // Unlike the date and unit filters, the user id comes from SessionUser and not from
            // the form.
            return ExcelFile(_relatorio.Gerar(SessionUser.Id, dataInicial, dataFinal, idUnidadeAtendimento), "Anexos à vencer.xlsx" );
        }
    }
}
