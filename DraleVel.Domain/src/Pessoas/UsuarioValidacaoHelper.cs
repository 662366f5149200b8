/*
 * Guards that a user is a collaborator, throwing ExpectedException otherwise, and returns the
 * IColaborador so profile guards can chain on it, as UsuarioDigitacaoHelper does.
 */
using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Pessoas
{
    /// <summary>
    ///     Helper para lançar exceções relacionada ao usuário
    /// </summary>
    public static class UsuarioValidacaoHelper
    {
        internal static IColaborador DeveSerColaborador(this IUsuario usuario)
        {
            if (!usuario.EColaborador())
            {
                throw new ExpectedException("Você deve ser um colaborador para efetuar essa ação!");
            }

            return usuario.Colaborador;
        }
    }
}
