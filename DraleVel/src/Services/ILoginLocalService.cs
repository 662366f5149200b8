/*
 * Contract with three operations on a Usuario: two take a super-administrator flag and the HTTP
 * request, one of them returning a Result, and the third takes only the user.
 */
using System.Web;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.ViewModels;
using ParceiroRural.Domain.Contas;

namespace DraleVel.Services
{
    public interface ILoginLocalService
    {
        Result ValidarELogar(Usuario usuario, bool superAdministrador, HttpRequestBase request);
        void Logar(Usuario usuario, bool superAdministrador, HttpRequestBase request);

        void AssumirIdentidade(Usuario usuario);
    }
}
