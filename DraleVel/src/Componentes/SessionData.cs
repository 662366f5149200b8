using System;
using System.Linq;
using System.Runtime.Caching;
using System.Web;

namespace DraleVel.Componentes
{
    /// <summary>
    /// A value of the user's session. The controllers run with session state disabled, so the value
    /// is kept in server memory under the key of the session cookie, for 8 hours after its last use
    /// (the life of the authentication cookie). Outside a web request it reads as empty. The request
    /// is the one current when the value holder is made (it is made per request), since the
    /// continuation of an async action may run without HttpContext.Current.
    /// </summary>
    public sealed class SessionData<T>
    {
        private readonly string _nome;
        private readonly HttpContext _contexto = HttpContext.Current;

        public SessionData(string nome)
        {
            _nome = nome;
        }

        public T Value
        {
            get
            {
                var chave = SessionData.Chave(_contexto, false);
                return chave != null && MemoryCache.Default.Get(chave + _nome) is T valor ? valor : default(T);
            }
            set
            {
                var chave = SessionData.Chave(_contexto, true);
                if (chave == null)
                    return;

                if (value == null)
                    MemoryCache.Default.Remove(chave + _nome);
                else
                    MemoryCache.Default.Set(chave + _nome, value, new CacheItemPolicy { SlidingExpiration = SessionData.Duracao });
            }
        }
    }

    public static class SessionData
    {
        private const string CookieDaSessao = ".ParceiroRural.Sessao";
        internal static readonly TimeSpan Duracao = TimeSpan.FromHours(8);

        /// <summary>
        /// The key of the current session ("{guid}:"), from the session cookie; with criar, a new
        /// session (and its cookie) when the request has none.
        /// </summary>
        internal static string Chave(HttpContext contexto, bool criar)
        {
            contexto = contexto ?? HttpContext.Current;
            if (contexto == null)
                return null;

            if (contexto.Items[CookieDaSessao] is string chave)
                return chave;

            var guid = contexto.Request.Cookies[CookieDaSessao]?.Value;
            if (string.IsNullOrEmpty(guid))
            {
                if (!criar)
                    return null;

                guid = Guid.NewGuid().ToString("N");
                contexto.Response.Cookies.Add(new HttpCookie(CookieDaSessao, guid) { HttpOnly = true });
            }

            chave = guid + ":";
            contexto.Items[CookieDaSessao] = chave;
            return chave;
        }

        /// <summary>
        /// Drops every value of the current session and expires its cookie.
        /// </summary>
        public static void Encerrar(HttpContext contexto = null)
        {
            contexto = contexto ?? HttpContext.Current;
            var chave = Chave(contexto, false);
            if (chave == null)
                return;

            foreach (var item in MemoryCache.Default.Where(q => q.Key.StartsWith(chave)).Select(q => q.Key).ToList())
                MemoryCache.Default.Remove(item);

            contexto.Items.Remove(CookieDaSessao);
            // As ASP.NET on .NET does (a response cookie shows in the request's), a session started later in this request gets a new key.
            contexto.Request.Cookies.Remove(CookieDaSessao);
            contexto.Response.Cookies.Add(new HttpCookie(CookieDaSessao, "") { HttpOnly = true, Expires = DateTime.Now.AddDays(-1) });
        }
    }
}
