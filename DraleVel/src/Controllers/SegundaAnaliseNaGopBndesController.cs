using System;
using System.Linq;
using System.Web.Mvc;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas.Validations;

namespace DraleVel.Controllers
{
    public sealed class SegundaAnaliseNaGopBndesController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public SegundaAnaliseNaGopBndesController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var isValid = new PodeAcessarSegundaAnaliseNaGopBndes(proposta, usuario).
                ValidateStopWhenError();

            if (isValid.IsValid)
            {
                return View(proposta);
            }
            MensagemDeErro(isValid.Message);
            return RedirectToAction("Index", "Dashboard");
        }

        public ActionResult Ajuste(int id)
        {
            var proposta = _context.Propostas.Find(id);
            var usuario = _context.Usuarios.Find(Usuario.Id);

            var isValid = new PodeAcessarSegundaAnaliseNaGopBndesAjuste(proposta, usuario).
                ValidateStopWhenError();

            if (isValid.IsValid)
            {
                var historicoDeVoltarAjuste = _context.Historicos
                    .OrderByDescending(q => q.Data)
                    .First(q => q.IdProposta == id && q.Tipo == ParceiroRural.Domain.Historicos.TipoDeHistorico.AcaoDaProposta && q.Status == (int)ParceiroRural.Domain.Propostas.Enums.AcaoDaProposta.BndesSegundaAnaliseNaGopSolicitacaoDeAjuste);

                ViewBag.Historico = historicoDeVoltarAjuste.Data;

                return View(proposta);
            }
            MensagemDeErro(isValid.Message);
            return RedirectToAction("Index", "Dashboard");
        }
    }
}
