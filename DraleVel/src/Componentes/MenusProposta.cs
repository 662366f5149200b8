/*
 * Collects toolbar buttons for a proposal page in a List<Menu> kept in the view's ViewData under
 * "Menus", so every MenusProposta sharing that ViewData appends to one list for the view to
 * render. The two button methods differ only in which Menu fields they fill. The checkout control
 * adds at most one button, lock or unlock, depending on the current user and proposal.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Pessoas;
using TelroZa.Context;

namespace DraleVel.Componentes
{
    public sealed class MenusProposta
    {
        private const string Chave = "Menus";

        private readonly HtmlHelper _html;
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public MenusProposta(HtmlHelper html, Proposta proposta, Usuario usuario)
        {
            _html = html;
            _proposta = proposta;
            _usuario = usuario;
        }

        public void Adicionar(Menu menu)
        {
            // The list is created on first add; an existing entry under "Menus" must be a
            // List<Menu> or the cast below throws.
            if (_html.ViewData[Chave] == null)
            {
                _html.ViewData[Chave] = new List<Menu>();
            }

            var menus = (List<Menu>)_html.ViewData[Chave];
            menus.Add(menu);
        }

        public void AdicionarBotaoAjax(
            string action,
            string controller,
            string descricao,
            string imagem,
            string mensagemConfirmacao = null,
            string id = null,
            bool recarregarPagina = false)
        {
            // Unlike AdicionarBotao, this sets AjaxMethod and the optional confirmation message,
            // id and reload flag; descricao fills both Title and Descricao.
            Adicionar(new Menu
            {
                AjaxMethod = true,
                StyleCss = "button button-action",
                Action = action,
                Controller = controller,
                Title = descricao,
                Descricao = descricao,
                NomeArquivo = imagem,
                MensagemConfirmacao = mensagemConfirmacao,
                BtnId = id,
                RecarregarPagina = recarregarPagina
            });
        }

        public void AdicionarBotao(string action, string controller, string descricao, string imagem)
        {
            Adicionar(new Menu
            {
                StyleCss = "button button-action",
                Action = action,
                Controller = controller,
                Title = descricao,
                Descricao = descricao,
                NomeArquivo = imagem,
            });
        }

        /// <summary>
        /// Non-collaborators get no button. Checkout is tested first, so if both checkout and
        /// checkin were allowed, only the lock button is added.
        /// </summary>
        public void AdicionarBotaoControleChekout()
        {
            if (!_usuario.EColaborador())
            {
                return;
            }

            if (_proposta.PodeEfetuarCheckout(_usuario.Colaborador))
            {
                AdicionarBotaoAjax($"_Checkout/{_proposta.Id}", "Proposta",
                    "Bloquear a proposta para que apenas você faça a análise", "~/Content/Imagens/Icons/32/lock.png",
                    "Deseja bloquear esta proposta para que apenas você faça a análise?", recarregarPagina: true);
            }
            else if (_proposta.PodeEfetuarCheckin(_usuario.Colaborador))
            {
                // Unlike the lock button, this one does not ask for a page reload.
                AdicionarBotaoAjax($"_Checkin/{_proposta.Id}", "Proposta",
                    "Liberar a proposta para que outros analistas façam a análise",
                    "~/Content/Imagens/Icons/32/unlock.png",
                    "Deseja liberar a proposta para que outros analistas façam a análise?\nOBS: Isso irá cancelar toda sua análise.");
            }
        }
    }
}
