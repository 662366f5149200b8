using System;
using System.Runtime.Caching;
using ParceiroRural.Domain.Autenticacao.Wso2.Models;

namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    /// <summary>
    /// Keeps the authorization contexts in the process memory cache, each expiring after its ttl;
    /// Take removes the context, so a state can be used once.
    /// </summary>
    public sealed class MemoryCacheWso2AuthorizationContextStore : IWso2AuthorizationContextStore
    {
        private const string Prefixo = "wso2_authorization_context_";
        private static readonly MemoryCache Cache = MemoryCache.Default;

        public void Store(Wso2AuthorizationContext context, TimeSpan ttl)
        {
            Cache.Set(Prefixo + context.State, context, DateTimeOffset.Now.Add(ttl));
        }

        public Wso2AuthorizationContext Take(string state)
        {
            return string.IsNullOrEmpty(state) ? null : Cache.Remove(Prefixo + state) as Wso2AuthorizationContext;
        }
    }
}
