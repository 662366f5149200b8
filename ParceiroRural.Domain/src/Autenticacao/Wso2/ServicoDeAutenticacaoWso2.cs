using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ParceiroRural.Domain.Autenticacao.Jwt.Models;
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    /// <summary>
    /// OAuth2 authorization-code flow with PKCE (S256) against the WSO2 identity server named in
    /// the settings (App.Wso2Identity): authorize and logout URLs, and the code-for-token exchange
    /// by POST to the token endpoint.
    /// </summary>
    public sealed class ServicoDeAutenticacaoWso2 : IServicoDeAutenticacaoWso2
    {
        private static readonly HttpClient Client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        public string GerarUrlDeAutorizacao(string codeChallenge, string state)
        {
            return App.Wso2Identity.AuthorityBaseUrl() + "/oauth2/authorize" + Query(new Dictionary<string, string>
            {
                ["response_type"] = "code",
                ["client_id"] = App.Wso2Identity.ClientId(),
                ["redirect_uri"] = App.Wso2Identity.RedirectUri(),
                ["scope"] = App.Wso2Identity.Scope(),
                ["code_challenge"] = codeChallenge,
                ["code_challenge_method"] = "S256",
                ["state"] = state
            });
        }

        public async Task<TokenDeAutenticacao> TrocarCodePorToken(Wso2CallbackQuery query, string codeVerifier)
        {
            if (string.IsNullOrWhiteSpace(query?.Code))
                throw new Exception("Código de autorização não informado");

            var campos = new Dictionary<string, string>
            {
                ["grant_type"] = "authorization_code",
                ["code"] = query.Code,
                ["redirect_uri"] = App.Wso2Identity.RedirectUri(),
                ["client_id"] = App.Wso2Identity.ClientId(),
                ["code_verifier"] = codeVerifier
            };
            if (!string.IsNullOrEmpty(App.Wso2Identity.ClientSecret()))
                campos["client_secret"] = App.Wso2Identity.ClientSecret();

            using (var response = await Client.PostAsync(App.Wso2Identity.AuthorityBaseUrl() + "/oauth2/token", new FormUrlEncodedContent(campos)))
            {
                var corpo = await response.Content.ReadAsStringAsync();
                if (!response.IsSuccessStatusCode)
                    throw new Exception($"Não foi possível obter o token de autenticação ({(int)response.StatusCode})");

                var token = JsonConvert.DeserializeObject<TokenDeAutenticacao>(corpo);
                if (string.IsNullOrEmpty(token?.IdToken) && string.IsNullOrEmpty(token?.AccessToken))
                    throw new Exception("Resposta de token inválida");

                return token;
            }
        }

        public string GerarUrlDeLogout(string idTokenHint, string postLogoutRedirectUri, string state)
        {
            var parametros = new Dictionary<string, string>();
            if (!string.IsNullOrEmpty(idTokenHint))
                parametros["id_token_hint"] = idTokenHint;
            else
                parametros["client_id"] = App.Wso2Identity.ClientId();
            parametros["post_logout_redirect_uri"] = postLogoutRedirectUri;
            parametros["state"] = state;

            return App.Wso2Identity.AuthorityBaseUrl() + "/oidc/logout" + Query(parametros);
        }

        private static string Query(Dictionary<string, string> parametros)
        {
            var partes = new List<string>();
            foreach (var parametro in parametros)
                partes.Add(parametro.Key + "=" + Uri.EscapeDataString(parametro.Value ?? string.Empty));
            return "?" + string.Join("&", partes);
        }
    }
}
