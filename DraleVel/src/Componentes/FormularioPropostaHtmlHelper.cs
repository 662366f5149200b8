/*
 * Per-view helper for the proposal form: it holds the HtmlHelper, the Proposta and the Usuario
 * taken from ViewData["UsuarioCompleto"], and exposes a MenusProposta built from the same three.
 * Its methods either write into the view's ViewData or output stream, or render the proposal
 * header and information partials.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Pessoas;
using TelroZa.Context;

namespace DraleVel.Componentes
{
    public sealed class FormularioPropostaHtmlHelper
    {
        private readonly HtmlHelper _html;
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public MenusProposta Menus { get; private set; }

        public FormularioPropostaHtmlHelper(HtmlHelper html, Proposta proposta)
        {
            _html = html;
            _proposta = proposta;
            // Precondition: the controller must have stored a Usuario under this key before the
            // view runs; with no entry, _usuario is null and the checkout checks below dereference
            // it.
            _usuario = (Usuario)_html.ViewData["UsuarioCompleto"];
            Menus = new MenusProposta(html, proposta, _usuario);
        }

        public void DefinirVisibilidadeBotaoSalvar(bool visivel)
        {
            _html.ViewData["BotaoSalvarVisivel"] = visivel;
        }

        public bool EstaEmCheckoutComColaborador()
        {
            // Short-circuits, so the checkout test runs only for a collaborator.
            return _usuario.EColaborador() && _proposta.EstaEmCheckoutCom(_usuario.Colaborador);
        }

        public bool FormularioEditavelPorCheckout()
        {
            if (!EstaEmCheckoutComColaborador())
            {
                // Writes the notice straight to the view's writer and returns false, leaving the
                // caller to skip the rest of the form.
                _html.ViewContext.Writer.Write(@"<h1>Você deve efetuar o checkout antes de analisar essa proposta!</h1>");
                return false;
            }

            return true;
        }

        public MvcHtmlString HeaderForm()
        {
            return _html.Partial("HeaderFormProposta", _proposta);
        }

        public MvcHtmlString Header()
        {
            return _html.Partial("HeaderProposta", _proposta);
        }

        public MvcHtmlString Informacoes()
        {
            return _html.Partial("Proposta/_Informacoes", _proposta);
        }
    }
}
