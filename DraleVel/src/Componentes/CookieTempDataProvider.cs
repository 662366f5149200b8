using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;

namespace DraleVel.Componentes
{
    /// <summary>
    /// Keeps TempData in a cookie (JSON, Base64) instead of session state, which the controllers
    /// have disabled. An empty TempData removes the cookie.
    /// </summary>
    public sealed class CookieTempDataProvider : ITempDataProvider
    {
        private const string NomeDoCookie = "__ControllerTempData";

        public IDictionary<string, object> LoadTempData(ControllerContext controllerContext)
        {
            var cookie = controllerContext.HttpContext.Request.Cookies[NomeDoCookie];
            if (string.IsNullOrEmpty(cookie?.Value))
                return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            try
            {
                var json = Encoding.UTF8.GetString(Convert.FromBase64String(cookie.Value));
                var valores = JsonConvert.DeserializeObject<Dictionary<string, object>>(json);
                return new Dictionary<string, object>(valores ?? new Dictionary<string, object>(), StringComparer.OrdinalIgnoreCase);
            }
            catch (Exception e) when (e is FormatException || e is JsonException)
            {
                return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            }
        }

        public void SaveTempData(ControllerContext controllerContext, IDictionary<string, object> values)
        {
            var cookie = new HttpCookie(NomeDoCookie) { HttpOnly = true };

            if (values == null || values.Count == 0)
            {
                if (controllerContext.HttpContext.Request.Cookies[NomeDoCookie] == null)
                    return;

                cookie.Expires = DateTime.Now.AddDays(-1);
            }
            else
            {
                cookie.Value = Convert.ToBase64String(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(values)));
            }

            controllerContext.HttpContext.Response.Cookies.Set(cookie);
        }
    }
}
