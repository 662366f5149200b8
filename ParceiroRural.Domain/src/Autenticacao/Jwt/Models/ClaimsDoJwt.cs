using Newtonsoft.Json;

namespace ParceiroRural.Domain.Autenticacao.Jwt.Models
{
    /// <summary>
    /// Claims of the signed-in user read from the token: the login (sub) and the user's situation
    /// in Belterel ("100" = active).
    /// </summary>
    public sealed class ClaimsDoJwt
    {
        [JsonProperty("sub")]
        public string Sub { get; set; }

        [JsonProperty("belterel_situacao")]
        public string BelterelSituacao { get; set; }

        [JsonProperty("exp")]
        public long? Exp { get; set; }
    }
}
