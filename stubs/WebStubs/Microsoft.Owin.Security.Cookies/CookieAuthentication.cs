// Stand-in for the Microsoft.Owin.Security.Cookies package (not served here): the cookie authentication the
// project's Startup sets up. The ticket (claims identity + authentication properties) is kept in the cookie protected by
// MachineKey.Protect; a valid ticket sets the request's user; a SignIn / SignOut through IAuthenticationManager writes /
// deletes the cookie; sliding expiry renews it past half its life; a 401 answer turns into a redirect to LoginPath.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using System.Web.Security;
using Microsoft.Owin;
using Microsoft.Owin.Security;
using Microsoft.Owin.Security.Cookies;

namespace Microsoft.Owin.Security.Cookies
{
    public enum CookieSecureOption
    {
        SameAsRequest,
        Never,
        Always
    }

    /// <summary>
    /// This class has no members, and the middleware never reads Provider. The real
    /// CookieAuthenticationProvider offers callbacks such as OnValidateIdentity and
    /// OnResponseSignIn, which the real middleware runs while reading and writing the cookie.
    /// </summary>
    public class CookieAuthenticationProvider
    {
    }

    public class CookieAuthenticationOptions
    {
        public string AuthenticationType { get; set; } = "Cookies";
        public string CookieName { get; set; } = ".AspNet.Cookies";
        public bool CookieHttpOnly { get; set; } = true;
        public CookieSecureOption CookieSecure { get; set; } = CookieSecureOption.SameAsRequest;
        public SameSiteMode? CookieSameSite { get; set; }
        public TimeSpan ExpireTimeSpan { get; set; } = TimeSpan.FromDays(14);
        public bool SlidingExpiration { get; set; } = true;
        public PathString LoginPath { get; set; }
        public CookieAuthenticationProvider Provider { get; set; }
    }

    public class CookieAuthenticationMiddleware : OwinMiddleware
    {
        private readonly CookieAuthenticationOptions _opcoes;
        private readonly string[] _propositos;

        public CookieAuthenticationMiddleware(OwinMiddleware next, global::Owin.IAppBuilder app, CookieAuthenticationOptions options) : base(next)
        {
            _opcoes = options;
            _propositos = new[] { typeof(CookieAuthenticationMiddleware).FullName, options.AuthenticationType, "v1" };
        }

        public override Task Invoke(IOwinContext context)
        {
            var ticket = LerTicket(context);
            if (ticket != null)
                context.Request.User = new ClaimsPrincipal(ticket.Identity);
            context.Response.OnSendingHeaders(_ => AplicarResposta(context, ticket), null);
            return Next.Invoke(context);
        }

        private AuthenticationTicket LerTicket(IOwinContext context)
        {
            var valor = context.Request.Cookies[_opcoes.CookieName];
            if (string.IsNullOrEmpty(valor)) return null;
            try
            {
                // The ticket uses this file's own binary layout under MachineKey purposes. A
                // cookie written by the real package's ticket format fails here, is caught and
                // leaves the request anonymous.
                var ticket = Desserializar(MachineKey.Unprotect(Base64UrlDecode(valor), _propositos));
                if (ticket.Properties.ExpiresUtc.HasValue && ticket.Properties.ExpiresUtc.Value < DateTimeOffset.UtcNow) return null;
                return ticket;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private void AplicarResposta(IOwinContext context, AuthenticationTicket atual)
        {
            var autenticacao = context.Authentication;
            var concessao = autenticacao.AuthenticationResponseGrant;
            var identidade = concessao?.Principal?.Identities.FirstOrDefault(q => q.AuthenticationType == _opcoes.AuthenticationType);
            var revogacao = autenticacao.AuthenticationResponseRevoke;
            bool revogar = revogacao != null && (revogacao.AuthenticationTypes == null || revogacao.AuthenticationTypes.Length == 0
                || revogacao.AuthenticationTypes.Contains(_opcoes.AuthenticationType, StringComparer.Ordinal));
            if (identidade != null)
            {
                var propriedades = concessao.Properties ?? new AuthenticationProperties();
                var agora = DateTimeOffset.UtcNow;
                propriedades.IssuedUtc = agora;
                if (!propriedades.ExpiresUtc.HasValue) propriedades.ExpiresUtc = agora.Add(_opcoes.ExpireTimeSpan);
                EscreverCookie(context, new AuthenticationTicket(identidade, propriedades));
            }
            else if (revogar)
            {
                context.Response.Cookies.Delete(_opcoes.CookieName, OpcoesDoCookie(context, null));
            }
            else if (atual != null && _opcoes.SlidingExpiration && atual.Properties.IssuedUtc.HasValue && atual.Properties.ExpiresUtc.HasValue)
            {
                var agora = DateTimeOffset.UtcNow;
                var decorrido = agora - atual.Properties.IssuedUtc.Value;
                var restante = atual.Properties.ExpiresUtc.Value - agora;
                if (restante < decorrido)
                {
                    atual.Properties.IssuedUtc = agora;
                    atual.Properties.ExpiresUtc = agora.Add(_opcoes.ExpireTimeSpan);
                    EscreverCookie(context, atual);
                }
            }
            // An explicit challenge, even one naming this AuthenticationType, stops the redirect
            // in this stub. The real middleware in Active mode redirects to LoginPath both with no
            // challenge and with a challenge for its own type.
            if (context.Response.StatusCode == 401 && _opcoes.LoginPath.HasValue && autenticacao.AuthenticationResponseChallenge == null)
            {
                var atualUri = context.Request.PathBase.Add(context.Request.Path).Add(context.Request.QueryString);
                var destino = context.Request.PathBase.Add(_opcoes.LoginPath).Value + "?" + "ReturnUrl=" + Uri.EscapeDataString(atualUri);
                if (string.Equals(context.Request.Headers["X-Requested-With"], "XMLHttpRequest", StringComparison.Ordinal))
                    context.Response.Headers["X-Responded-JSON"] = "{\"status\":401,\"headers\":{\"location\":\"" + destino.Replace("\"", "\\\"") + "\"}}";
                else
                    context.Response.Redirect(destino);
            }
        }

        private void EscreverCookie(IOwinContext context, AuthenticationTicket ticket)
        {
            var valor = Base64UrlEncode(MachineKey.Protect(Serializar(ticket), _propositos));
            context.Response.Cookies.Append(_opcoes.CookieName, valor, OpcoesDoCookie(context, ticket.Properties.IsPersistent ? ticket.Properties.ExpiresUtc : null));
        }

        private CookieOptions OpcoesDoCookie(IOwinContext context, DateTimeOffset? expira) => new CookieOptions
        {
            Path = "/",
            HttpOnly = _opcoes.CookieHttpOnly,
            Secure = _opcoes.CookieSecure == CookieSecureOption.Always
                || (_opcoes.CookieSecure == CookieSecureOption.SameAsRequest && context.Request.IsSecure),
            SameSite = _opcoes.CookieSameSite,
            Expires = expira?.UtcDateTime
        };

        private static byte[] Serializar(AuthenticationTicket ticket)
        {
            using (var memoria = new MemoryStream())
            using (var escritor = new BinaryWriter(memoria))
            {
                var identidade = ticket.Identity;
                escritor.Write(1);
                escritor.Write(identidade.AuthenticationType ?? "");
                escritor.Write(identidade.NameClaimType);
                escritor.Write(identidade.RoleClaimType);
                var claims = identidade.Claims.ToList();
                escritor.Write(claims.Count);
                foreach (var c in claims)
                {
                    escritor.Write(c.Type);
                    escritor.Write(c.Value);
                    escritor.Write(c.ValueType);
                    escritor.Write(c.Issuer);
                }
                escritor.Write(ticket.Properties.Dictionary.Count);
                foreach (var p in ticket.Properties.Dictionary)
                {
                    escritor.Write(p.Key);
                    escritor.Write(p.Value ?? "");
                }
                escritor.Flush();
                return memoria.ToArray();
            }
        }

        private static AuthenticationTicket Desserializar(byte[] dados)
        {
            using (var leitor = new BinaryReader(new MemoryStream(dados)))
            {
                if (leitor.ReadInt32() != 1) throw new InvalidDataException();
                var tipo = leitor.ReadString();
                var nameType = leitor.ReadString();
                var roleType = leitor.ReadString();
                var claims = new List<Claim>();
                for (int i = leitor.ReadInt32(); i > 0; i--)
                {
                    string t = leitor.ReadString(), v = leitor.ReadString(), vt = leitor.ReadString(), emissor = leitor.ReadString();
                    claims.Add(new Claim(t, v, vt, emissor));
                }
                var dicionario = new Dictionary<string, string>(StringComparer.Ordinal);
                for (int i = leitor.ReadInt32(); i > 0; i--) dicionario[leitor.ReadString()] = leitor.ReadString();
                return new AuthenticationTicket(new ClaimsIdentity(claims, tipo, nameType, roleType), new AuthenticationProperties(dicionario));
            }
        }

        private static string Base64UrlEncode(byte[] dados) => Convert.ToBase64String(dados).TrimEnd('=').Replace('+', '-').Replace('/', '_');

        private static byte[] Base64UrlDecode(string texto)
        {
            var s = texto.Replace('-', '+').Replace('_', '/');
            return Convert.FromBase64String(s + new string('=', (4 - s.Length % 4) % 4));
        }
    }

    /// <summary>An identity with the properties that go with it (Microsoft.Owin.Security's AuthenticationTicket).</summary>
    internal sealed class AuthenticationTicket
    {
        public AuthenticationTicket(ClaimsIdentity identity, AuthenticationProperties properties)
        {
            Identity = identity;
            Properties = properties ?? new AuthenticationProperties();
        }

        public ClaimsIdentity Identity { get; }
        public AuthenticationProperties Properties { get; }
    }
}

namespace Owin
{
    public static class CookieAuthenticationExtensions
    {
        public static IAppBuilder UseCookieAuthentication(this IAppBuilder app, CookieAuthenticationOptions options) =>
            app.Use(typeof(CookieAuthenticationMiddleware), app, options);
    }
}
