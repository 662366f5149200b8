/*
 * Builds a spreadsheet report and the form that filters it. The GET action fills a service-unit
 * dropdown, narrowed to the user's own units when the user is a collaborator without admin rights.
 * The POST action passes the session user id, the chosen unit and an optional date range to the
 * report generator. It returns the result through the base controller's ExcelFile.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Relatorios;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Services;

namespace DraleVel.Controllers
{
    public sealed class RelatorioDePrePropostaDoLojistaController : BaseController
    {
        #region Campos e construtores

        private readonly IParceiroRuralContext _context;
        private readonly IRelatorioDePrePropostaDoLojista _relatorio;
        private readonly SessionService _sessionService;

        public RelatorioDePrePropostaDoLojistaController(IParceiroRuralContext context, IRelatorioDePrePropostaDoLojista relatorio, SessionService sessionService)
        {
            _context = context;
            _relatorio = relatorio;
            _sessionService = sessionService;
        }

        #endregion

        #region Métodos públicos

        public ActionResult Index()
        {
            var usuario = _sessionService.Usuario;

            IQueryable<UnidadeDeAtendimento> query = _context.UnidadesDeAtendimento;

            // Only a collaborator who is not an administrator is restricted. With IdsDasUnidades
            // {3, 7}, for example, the list holds units 3 and 7, while administrators and
            // non-collaborators see every unit.
            if (usuario.EColaborador && !usuario.Administrador)
            {
                var idsUnidades = usuario.IdsDasUnidades;

                query = query.Where(q => idsUnidades.Contains(q.Id));
            }

            var unidadesDeAtendimento = query
                .OrderBy(q => q.Nome)
                .Select(q => new SelectListItem
                {
                    Value = q.Id.ToString(),
                    Text = q.Nome
                })
                .ToList();

            // Inserted after ToList, so 'Todas' stays first whatever the name ordering puts at the
            // top.
            unidadesDeAtendimento.Insert(0, new SelectListItem { Value = null, Text = "Todas" });

            ViewBag.IdUnidadeDeAtendimento = unidadesDeAtendimento;

            return View();
        }

        [HttpPost]
        public ActionResult Index(int? idUnidadeDeAtendimento, DateTime? dataInicial, DateTime? dataFinal)
        {
            var usuario = _sessionService.Usuario;

            // The unit id may be null, and so may either date.
            var arquivo = _relatorio.Gerar(usuario.Id, idUnidadeDeAtendimento, dataInicial, dataFinal);

            return ExcelFile(arquivo, "Pré-propostas do lojistas.xlsx");
        }

        #endregion
    }
}
