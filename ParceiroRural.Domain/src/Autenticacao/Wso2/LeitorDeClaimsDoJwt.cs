using System;
using System.Text;
using Newtonsoft.Json;
using ParceiroRural.Domain.Autenticacao.Jwt.Models;

namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    /// <summary>
    /// Reads the claims of the token received from the token endpoint (the id_token, or the access
    /// token when it is a JWT). The token comes straight from the identity server over the back
    /// channel, so only its payload is read here.
    /// </summary>
    public static class LeitorDeClaimsDoJwt
    {
        public static ClaimsDoJwt Ler(TokenDeAutenticacao token)
        {
            var jwt = !string.IsNullOrEmpty(token?.IdToken) ? token.IdToken : token?.AccessToken;
            var partes = jwt?.Split('.');
            if (partes == null || partes.Length < 2)
                throw new Exception("Token de autenticação inválido");

            var payload = partes[1].Replace('-', '+').Replace('_', '/');
            payload = payload.PadRight(payload.Length + (4 - payload.Length % 4) % 4, '=');

            return JsonConvert.DeserializeObject<ClaimsDoJwt>(Encoding.UTF8.GetString(Convert.FromBase64String(payload)))
                   ?? throw new Exception("Token de autenticação inválido");
        }
    }
}
