/*
 * Reads and writes two cookies through HttpContext.Current, so it only works while a request is
 * being handled. Reads come from the incoming request, while writes go to the response and are not
 * visible to reads in the same request. Mensagem is a short-lived text cookie that reads as empty
 * when absent. SessionId holds a Guid for one day and reads as null when absent.
 */
using System;
using System.Linq;
using System.Web;

namespace ParceiroRural.Domain.Facade
{
    public static class CookieFacade
    {
        private const string CookieMensagem = "Mensagem";

        private const string CookieSessionId = "SessionId";

        public static string Mensagem
        {
            get
            {
                var cookies = HttpContext.Current.Request.Cookies;

                if (cookies.AllKeys.Contains(CookieMensagem) && cookies[CookieMensagem] != null)
                {
                    return cookies[CookieMensagem].Value;
                }
                return "";
            }
            set
            {
                var cookieMensagem = new HttpCookie(CookieMensagem);

                cookieMensagem.Value = value;
                // The one-minute expiry keeps the message only briefly before the browser drops
                // it.
                cookieMensagem.Expires = DateTime.Now.AddMinutes(1);

                HttpContext.Current.Response.Cookies.Add(cookieMensagem);
            }
        }

        public static Guid? SessionId
        {
            get
            {
                var cookies = HttpContext.Current.Request.Cookies;

                if (cookies.AllKeys.Contains(CookieSessionId) && cookies[CookieSessionId] != null)
                {
                    // A cookie whose value is not a valid Guid reads as null, the same as a
                    // missing one.
                    if (!Guid.TryParse(cookies[CookieSessionId].Value, out var result))
                        return null;

                    return result;
                }
                return null;
            }
            set
            {
                var cookieMensagem = new HttpCookie(CookieSessionId);

                cookieMensagem.Value = value.ToString();
                cookieMensagem.Expires = DateTime.Now.AddDays(1);

                HttpContext.Current.Response.Cookies.Add(cookieMensagem);
            }
        }
    }
}
