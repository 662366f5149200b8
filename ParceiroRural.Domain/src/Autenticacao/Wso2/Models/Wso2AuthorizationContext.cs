using System;

namespace ParceiroRural.Domain.Autenticacao.Wso2.Models
{
    /// <summary>
    /// One started authorization: the state sent to WSO2 and the PKCE verifier kept on the server
    /// until the callback, with the challenge (S256 of the verifier) that goes in the URL.
    /// </summary>
    [Serializable]
    public sealed class Wso2AuthorizationContext
    {
        public string State { get; set; }
        public string CodeVerifier { get; set; }
        public string CodeChallenge { get; set; }
        public DateTime DataDeCriacao { get; set; }
    }
}
