using Newtonsoft.Json;

namespace ParceiroRural.Domain.Autenticacao.Jwt.Models
{
    /// <summary>
    /// Answer of the token endpoint (OAuth2 / OpenID Connect).
    /// </summary>
    public sealed class TokenDeAutenticacao
    {
        [JsonProperty("access_token")]
        public string AccessToken { get; set; }

        [JsonProperty("id_token")]
        public string IdToken { get; set; }

        [JsonProperty("refresh_token")]
        public string RefreshToken { get; set; }

        [JsonProperty("token_type")]
        public string TokenType { get; set; }

        [JsonProperty("expires_in")]
        public int ExpiresIn { get; set; }

        [JsonProperty("scope")]
        public string Scope { get; set; }
    }
}
