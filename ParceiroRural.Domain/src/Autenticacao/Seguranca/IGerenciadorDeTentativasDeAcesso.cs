/*
 * Access-attempt contract whose methods each take an ASP.NET HttpRequestBase, one saving, one
 * clearing.
 */
using System.Web;

namespace ParceiroRural.Domain.Autenticacao.Seguranca
{
    public interface IGerenciadorDeTentativasDeAcesso
    {
        void Salvar(HttpRequestBase request);
        void Limpar(HttpRequestBase request);
    }
}
