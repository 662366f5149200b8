/*
 * WSO2 calls built around PKCE: an authorize URL from challenge and state, an async exchange of
 * the callback query plus verifier for a token, and a logout URL.
 */
using System.Threading.Tasks;
using ParceiroRural.Domain.Autenticacao.Jwt.Models;
using ParceiroRural.Domain.Autenticacao.Wso2.Models;
namespace ParceiroRural.Domain.Autenticacao.Wso2
{
    public interface IServicoDeAutenticacaoWso2
    {
        string GerarUrlDeAutorizacao(string codeChallenge, string state);

        Task<TokenDeAutenticacao> TrocarCodePorToken(Wso2CallbackQuery query, string codeVerifier);

        string GerarUrlDeLogout(string idTokenHint, string postLogoutRedirectUri, string state);
    }
}
