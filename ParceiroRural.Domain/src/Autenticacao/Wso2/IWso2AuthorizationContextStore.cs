/*
 * Keeps authorization contexts: Store holds one for a TimeSpan, and Take returns one by state.
 */
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
using System;
namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    public interface IWso2AuthorizationContextStore
    {
        void Store(Wso2AuthorizationContext context, TimeSpan ttl);

        Wso2AuthorizationContext Take(string state);
    }
}
