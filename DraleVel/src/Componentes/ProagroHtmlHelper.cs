/*
 * Renders the Proagro form header partial with a new ViewDataDictionary holding the save and
 * attachments button flags, so the partial sees these two entries instead of the calling view's
 * ViewData.
 */
using System.Web.Mvc;
using System.Web.Mvc.Html;
using TelroZa.Context;

namespace DraleVel.Componentes
{
    public static class ProagroHtmlHelper
    {
        public static MvcHtmlString ProagroFormHeader(this HtmlHelper htmlHelper, Proagro proagro, bool botaoSalvarVisivel = true, bool botaoAnexosVisivel = true)
        {
            return htmlHelper.Partial("_HeaderFormProagro", proagro, new ViewDataDictionary
            {
                { "BotaoSalvarVisivel", botaoSalvarVisivel },
                { "BotaoAnexosVisivel", botaoAnexosVisivel },
            });
        }
    }
}
