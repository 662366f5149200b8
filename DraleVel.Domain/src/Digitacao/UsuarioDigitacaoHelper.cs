/*
 * Requires a user to be a collaborator and then to hold the data-entry profile, throwing
 * otherwise.
 */
using DraleVel.Domain.Pessoas;
using DraleVel.Models;

namespace DraleVel.Domain.Digitacao
{
    public static class UsuarioDigitacaoHelper
    {
        internal static void DeveSerResponsavelPelaDigitacao(this IUsuario usuario)
        {
            usuario.DeveSerColaborador().DeveSerResponsavelCelulaDigitacao();
        }
    }
}
