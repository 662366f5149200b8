using System;
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    /// <summary>
    /// Creates the state and the PKCE pair (PkceGenerator, S256) of a new authorization and keeps
    /// them in the store until the callback takes them back, once, by state.
    /// </summary>
    public sealed class GerenciadorDoFluxoDeAutenticacaoWso2 : IGerenciadorDoFluxoDeAutenticacaoWso2
    {
        private readonly IWso2AuthorizationContextStore _store;

        public GerenciadorDoFluxoDeAutenticacaoWso2(IWso2AuthorizationContextStore store)
        {
            _store = store;
        }

        public Wso2AuthorizationContext IniciarAutorizacao(TimeSpan ttl)
        {
            var codeVerifier = PkceGenerator.GenerateCodeVerifier();
            var context = new Wso2AuthorizationContext
            {
                State = Guid.NewGuid().ToString("N"),
                CodeVerifier = codeVerifier,
                CodeChallenge = PkceGenerator.GenerateCodeChallenge(codeVerifier),
                DataDeCriacao = DateTime.Now
            };

            _store.Store(context, ttl);
            return context;
        }

        public Wso2AuthorizationContext FinalizarAutorizacao(string state)
        {
            return string.IsNullOrWhiteSpace(state) ? null : _store.Take(state);
        }
    }
}
