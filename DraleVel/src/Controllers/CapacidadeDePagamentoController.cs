/*
 * Serves the payment-capacity pages of a proposal. Visualizar shows the verifier's logs for the
 * stored record. RevogarPreAprovado passes revocation to the injected saver and goes back to the
 * proposal's analysis page. AjaxCalcular builds a capacity from posted form fields, attaches it to
 * the proposal loaded from a second, older data context, and returns validity, results and
 * messages as JSON. Viewing and revoking use the injected interfaces, while the Ajax calculation
 * uses a verifier factory and a context that the constructor creates itself.
 */
using System.Linq;

namespace DraleVel.Controllers
{
    public sealed class CapacidadeDePagamentoController : BaseController
    {
        /// <summary>
        /// Created in the constructor rather than injected, and used only by AjaxCalcular.
        /// </summary>
        private readonly TelroZa.Domain.CapacidadesDePagameto.FabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificador;

        /// <summary>
        /// Taken from BancoDados.GetDataContext in the constructor; only AjaxCalcular queries it.
        /// </summary>
        private readonly TelroZa.Context.ParceiroRuralDataContext _oldContext;
        private readonly ParceiroRural.Domain.Context.IParceiroRuralContext _context;
        private readonly ParceiroRural.Domain.CapacidadesDePagamento.ISalvadorDeCapacidadeDePagamento _salvador;
        private readonly ParceiroRural.Domain.CapacidadesDePagamento.IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;

        public CapacidadeDePagamentoController(
            ParceiroRural.Domain.CapacidadesDePagamento.ISalvadorDeCapacidadeDePagamento salvador,
            ParceiroRural.Domain.CapacidadesDePagamento.IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento,
            ParceiroRural.Domain.Context.IParceiroRuralContext context
        )
        {
            _salvador = salvador;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
            _context = context;

            _fabricaDeVerificador = new TelroZa.Domain.CapacidadesDePagameto.FabricaDeVerificadorDeCapacidadeDePagamento();
            _oldContext = TelroZa.Context.BancoDados.GetDataContext();
        }

        public System.Web.Mvc.ActionResult Visualizar(int id)
        {
            // When the proposal has no stored record this is null, and that null goes straight to
            // the factory.
            var capacDePagamento = _context.CapacidadesDePagamento.FirstOrDefault(q => q.IdProposta == id);
            var verificadorDeCap = _fabricaDeVerificadorDeCapacidadeDePagamento.Criar(capacDePagamento);

            // The factory then returns no verifier (also for Comercializacao): the page opens with
            // no steps, so a pre-approved proposal can still be calculated and revoked from it.
            if (verificadorDeCap == null)
                return View(new System.Collections.Generic.List<string>());

            // Debug is turned on before Verificar runs. The page receives Logs; the values
            // returned by Verificar and Resultados are discarded.
            verificadorDeCap.Debug = true;
            verificadorDeCap.Verificar();
            verificadorDeCap.Resultados();

            return View(verificadorDeCap.Logs);
        }

        public System.Web.Mvc.ActionResult RevogarPreAprovado(int id)
        {
            string mensagem;

            // On failure the message is only recorded. Both outcomes redirect to
            // Proposta/AnaliseSureg with the same id.
            if(!_salvador.RevogarPreAprovado(id, Usuario.Id, out mensagem))
                MensagemDeErro(mensagem);

            return RedirectToAction("AnaliseSureg", "Proposta", new { id });
        }

        public System.Web.Mvc.JsonResult AjaxCalcular()
        {
            var idProposta = PrivatraUtil3.IntHelper.ToInt32(Request.Form["Id"], 0);
            var proposta = _oldContext.Propostas.FirstOrDefault(q => q.Id == idProposta);
            var capDePag = Componentes.CapacidadeDePagamentoRequestHelper.CapacidadeDePagamento(Request, null, null);

            // These defaults are what the JSON carries when no proposal matches the posted id:
            // false and two nulls.
            var ehValido = false;
            System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> resultados = null;
            string mensagems = null;

            if (proposta != null)
            {
                AtualizarValoresDosAvalistas(proposta);

                // Keeps the stored analysis date, or null when the proposal has no capacity yet,
                // before the posted object replaces the stored one.
                capDePag.DataDeAnaliseNaSureg = proposta.CapacidadeDePagamento?.DataDeAnaliseNaSureg;
                proposta.CapacidadeDePagamento = capDePag;

                var verificador = _fabricaDeVerificador.Criar(capDePag);
                ehValido = verificador.Verificar();
                resultados = verificador.Resultados();
                // Messages are joined with no separator into one string.
                mensagems = string.Join("", verificador.Mensagens());
            }

            return Json(new
            {
                ehValido,
                resultados,
                mensagems
            });
        }

        /// <summary>
        /// Only guarantors already on the proposal change, matched by Id, and only Patrimonio and
        /// BacenTotal are copied. Posted guarantors with no match are ignored.
        /// </summary>
        private void AtualizarValoresDosAvalistas(TelroZa.Context.Proposta proposta)
        {
            // Materialised once because it is searched for every guarantor.
            var avalistas = Componentes.AvalistaRequestHelper.Avalistas(Request).ToList();

            foreach (var avalista in proposta.Avalistas)
            {
                var avalistaAtualizado = avalistas.FirstOrDefault(q => q.Id == avalista.Id);

                if (avalistaAtualizado != null)
                {
                    avalista.Patrimonio = avalistaAtualizado.Patrimonio;
                    avalista.BacenTotal = avalistaAtualizado.BacenTotal;
                }
            }
        }
    }
}
