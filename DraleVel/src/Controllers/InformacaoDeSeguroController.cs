namespace DraleVel.Controllers
{
    using System.Linq;
    using System.Web.Mvc;
    using ParceiroRural.Domain.AnalisesSureg.Enums;
    using ParceiroRural.Domain.Context;
    using TelroZa.BLL;
    using PrivatraUtil3;
    using PrivatraUtil3.Exceptions;

    public sealed class InformacaoDeSeguroController : BaseController
    {
        private readonly IParceiroRuralContext _context;

        public InformacaoDeSeguroController(IParceiroRuralContext context)
        {
            _context = context;
        }

        public ActionResult Index(int id)
        {
            // First throws when the proposal id does not exist, rather than returning not found.
            var proposta = _context.Propostas.First(q => q.Id == id);

            // Only proposals with an analysis whose asset may be insured can reach this screen;
            // the exception message is shown to the user.
            if (proposta.AnaliseSureg == null || proposta.AnaliseSureg.BemPassivelDeSeguro == PassivelDeSeguro.Nao)
            {
                throw new ExpectedException("Essa proposta não tem bem passível de seguro");
            }

            ViewBag.Json = new { Id = id };

            return View(proposta);
        }

        [HttpPost]
        public ActionResult Index(FormCollection form, int id)
        {
            // Only a truthy checkbox marks the insurance as contracted; anything else redirects
            // back with an error.
            if (form["DefinirSeguroContratado"].ToBoolean())
            {
                AnaliseSuregBLL.SeguroContratado(id);
                MensagemDeSucesso("Proposta definida como seguro contratado");
                return RedirecionarParaDashboard();
            }

            MensagemDeErro("Você não definiu essa proposta como seguro contratado");
            // The redirect carries no id, so Index(int id) must get it from the route.
            return RedirectToAction("Index");
        }
    }
}
