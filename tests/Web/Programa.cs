using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Tests.Web
{
    /// <summary>
    /// The running program (started by .ci/run with `./start --no-build` before the tests; by hand: `./start`),
    /// at http://localhost:8080 or at $DRALEVEL_URL, logged in as "admin" (schema/dados-iniciais.sql) or $DRALEVEL_LOGIN, through the real
    /// sign-in flow: Account/Belterel -> POST Account/Sso -> WSO2 stand-in authorize -> Account/Callback -> Dashboard.
    /// It keeps the cookies (sending the Secure .ParceiroRural back over http itself) and the anti-CSRF token of the
    /// layout's meta tag, sent in the AntiCrsf header of every request.
    /// Use: <c>[Collection(Programa.Colecao)] public class XTests { readonly Programa _p; public XTests(Programa p) { _p = p; } ... }</c>
    ///   <c>string Get(caminho)</c>: page or answer text (follows redirects; fails unless 2xx);
    ///   <c>JToken GetJson(caminho)</c>, <c>JToken PostJson(caminho, objeto)</c>, <c>JToken PutJson(caminho, objeto)</c>, <c>JToken Delete(caminho)</c>:
    ///   JSON answers (fail unless 2xx; null for an empty answer); <c>string PostForm(caminho, campos)</c>: MVC form post;
    ///   <c>HttpResponseMessage Enviar(metodo, caminho, corpo)</c>: any request, no status check, no redirect followed.
    ///   caminho is relative to the program ("api/Feriados?pagina=1", "Dashboard/Index"). <c>PaginaInicial</c>: the dashboard HTML after log-in.
    /// </summary>
    public sealed class Programa : IDisposable
    {
        public const string Colecao = "Programa";
        public static readonly string Login = Environment.GetEnvironmentVariable("DRALEVEL_LOGIN") ?? "admin";
        public static readonly string Url = (Environment.GetEnvironmentVariable("DRALEVEL_URL") ?? "http://localhost:8080").TrimEnd('/') + "/";

        private readonly HttpClient _http = new HttpClient(new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(5) };
        private readonly CookieContainer _cookies = new CookieContainer();
        private readonly Uri _base = new Uri(Url);
        private readonly Uri _baseSegura;

        public string AntiCrsf { get; private set; }
        public string PaginaInicial { get; }

        public Programa()
        {
            _baseSegura = new UriBuilder(_base) { Scheme = "https" }.Uri;
            string pagina;
            try { pagina = Get("Account/Belterel"); }
            catch (HttpRequestException e) { throw new InvalidOperationException($"The program does not answer at {Url} (start it: ./start)", e); }
            if (!pagina.Contains("action=\"/Account/Sso\"")) throw new InvalidOperationException("Account/Belterel has no form to Account/Sso");

            var sso = Enviar(HttpMethod.Post, "Account/Sso", Formulario(new Dictionary<string, string> { ["returnUrl"] = "" }));
            var autorizar = Destino(sso, HttpStatusCode.Redirect);

            // The sign-in stand-in's page: its form with the hidden fields, plus the login typed.
            var formulario = Enviar(HttpMethod.Get, autorizar.AbsoluteUri).Content.ReadAsStringAsync().Result;
            var campos = Regex.Matches(formulario, "<input type=\"hidden\" name=\"(\\w+)\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => WebUtility.HtmlDecode(m.Groups[2].Value));
            campos["login"] = Login;
            var entrar = Enviar(HttpMethod.Post, new Uri(autorizar, "/oauth2/authorize").AbsoluteUri, Formulario(campos));

            // The stand-in sends the browser to Wso2.RedirectUri (port 8080): the same path on this program.
            var callback = Destino(entrar, HttpStatusCode.Redirect);
            var retorno = Enviar(HttpMethod.Get, new Uri(_base, callback.PathAndQuery).AbsoluteUri);
            if (retorno.StatusCode != HttpStatusCode.Redirect || _cookies.GetCookies(_baseSegura)[".ParceiroRural"] == null)
                throw new InvalidOperationException($"Log-in failed: {retorno.StatusCode} {Regex.Match(retorno.Content.ReadAsStringAsync().Result, "class=\"erro\">([^<]*)").Groups[1].Value}");

            PaginaInicial = Get(Destino(retorno, HttpStatusCode.Redirect).PathAndQuery.TrimStart('/'));
            AntiCrsf = WebUtility.HtmlDecode(Regex.Match(PaginaInicial, "<meta name=\"AntiCrsf\" content=\"([^\"]*)\"").Groups[1].Value);
            if (string.IsNullOrEmpty(AntiCrsf)) throw new InvalidOperationException("Logged in, but the page has no anti-CSRF token");
        }

        public HttpResponseMessage Enviar(HttpMethod metodo, string caminho, HttpContent corpo = null)
        {
            var uri = new Uri(_base, caminho);
            var pedido = new HttpRequestMessage(metodo, uri) { Content = corpo };
            var doPrograma = uri.Authority == _base.Authority;
            if (doPrograma)
            {
                var cookies = _cookies.GetCookieHeader(_baseSegura);
                if (cookies.Length > 0) pedido.Headers.Add("Cookie", cookies);
                if (AntiCrsf != null) pedido.Headers.Add("AntiCrsf", AntiCrsf);
            }
            var resposta = _http.SendAsync(pedido).Result;
            if (doPrograma && resposta.Headers.TryGetValues("Set-Cookie", out var valores))
                _cookies.SetCookies(_baseSegura, string.Join(",", valores));
            return resposta;
        }

        public string Get(string caminho)
        {
            var resposta = Enviar(HttpMethod.Get, caminho);
            for (int i = 0; i < 5 && (int)resposta.StatusCode / 100 == 3; i++)
                resposta = Enviar(HttpMethod.Get, resposta.Headers.Location.IsAbsoluteUri ? resposta.Headers.Location.PathAndQuery.TrimStart('/') : resposta.Headers.Location.OriginalString.TrimStart('/'));
            return Texto(resposta, caminho);
        }

        public JToken GetJson(string caminho) => Json(Enviar(HttpMethod.Get, caminho), caminho);
        public JToken PostJson(string caminho, object objeto) => Json(Enviar(HttpMethod.Post, caminho, ComoJson(objeto)), caminho);
        public JToken PutJson(string caminho, object objeto) => Json(Enviar(HttpMethod.Put, caminho, ComoJson(objeto)), caminho);
        public JToken Delete(string caminho) => Json(Enviar(HttpMethod.Delete, caminho), caminho);
        public string PostForm(string caminho, IDictionary<string, string> campos) => Texto(Enviar(HttpMethod.Post, caminho, Formulario(campos)), caminho);

        private static HttpContent ComoJson(object objeto) => new StringContent(JsonConvert.SerializeObject(objeto), Encoding.UTF8, "application/json");
        private static HttpContent Formulario(IDictionary<string, string> campos) => new FormUrlEncodedContent(campos);

        private static JToken Json(HttpResponseMessage resposta, string caminho)
        {
            var texto = Texto(resposta, caminho);
            return string.IsNullOrWhiteSpace(texto) ? null : JToken.Parse(texto);
        }

        private static string Texto(HttpResponseMessage resposta, string caminho)
        {
            var texto = resposta.Content.ReadAsStringAsync().Result;
            if (!resposta.IsSuccessStatusCode) throw new HttpRequestException($"{caminho}: {(int)resposta.StatusCode} {resposta.StatusCode}\n{Resumo(texto)}");
            return texto;
        }

        // An error page as plain text (no style, no tags), shortened.
        private static string Resumo(string html)
        {
            var texto = Regex.Replace(Regex.Replace(Regex.Replace(html, "<(style|script)[^>]*>.*?</\\1>", "", RegexOptions.Singleline), "<[^>]+>", " "), "\\s+", " ");
            texto = WebUtility.HtmlDecode(texto).Trim();
            return texto.Length > 3000 ? texto.Substring(0, 3000) : texto;
        }

        private static Uri Destino(HttpResponseMessage resposta, HttpStatusCode esperado)
        {
            if (resposta.StatusCode != esperado || resposta.Headers.Location == null)
                throw new InvalidOperationException($"{resposta.RequestMessage.RequestUri}: expected {esperado}, got {(int)resposta.StatusCode}");
            return new Uri(resposta.RequestMessage.RequestUri, resposta.Headers.Location);
        }

        public void Dispose() => _http.Dispose();
    }

    [CollectionDefinition(Programa.Colecao)]
    public sealed class ColecaoDoPrograma : ICollectionFixture<Programa> { }
}
