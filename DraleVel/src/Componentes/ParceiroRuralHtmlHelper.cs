/*
 * Razor helpers: DadosScript embeds an object as JSON in a hidden input's value, Json returns the
 * raw JSON text, and Angular hands out one AngularManager per HTTP request, cached in
 * HttpContext.Items.
 */
using System.Web.Mvc;
using Newtonsoft.Json;

namespace DraleVel.Componentes
{
    public static class ParceiroRuralHtmlHelper
    {
        public static MvcHtmlString DadosScript(this HtmlHelper htmlHelper, string id, object dados)
        {
            var dadosJson = new TagBuilder("input");

            dadosJson.GenerateId(id);
            dadosJson.MergeAttribute("type", "hidden");
            // TagBuilder HTML-encodes attribute values when rendering, so quotes in the JSON do
            // not end the value attribute.
            dadosJson.MergeAttribute("value", JsonConvert.SerializeObject(dados));

            return MvcHtmlString.Create(dadosJson.ToString(TagRenderMode.SelfClosing));
        }

        public static string Json(this HtmlHelper htmlHelper, object value)
        {
            return JsonConvert.SerializeObject(value);
        }

        public static AngularManager Angular(this HtmlHelper htmlHelper)
        {
            var itens = htmlHelper.ViewContext.HttpContext.Items;
            var angular = (AngularManager)itens["AngularManager"];

            // Created on first use in a request and reused by later calls within that request.
            if (angular == null)
            {
                angular = new AngularManager();
                itens["AngularManager"] = angular;
            }

            return angular;
        }
    }
}
