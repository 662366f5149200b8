/*
 * Two-step WSO2 authorization flow: IniciarAutorizacao builds a context from a time-to-live, and
 * FinalizarAutorizacao returns one for a given state string.
 */
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
using System;
namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    public interface IGerenciadorDoFluxoDeAutenticacaoWso2
    {
        Wso2AuthorizationContext IniciarAutorizacao(TimeSpan ttl);
        Wso2AuthorizationContext FinalizarAutorizacao(string state);
    }
}
