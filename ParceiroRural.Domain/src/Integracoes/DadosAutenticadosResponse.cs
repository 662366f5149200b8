/*
 * Holds an access token, mapped by Newtonsoft.Json to the JSON field "access_token".
 */
using Newtonsoft.Json;

namespace ParceiroRural.Domain.Integracoes;

public sealed record DadosAutenticadosResponse
{
    [JsonProperty("access_token")]
    public string AccessToken { get; set; }
}
