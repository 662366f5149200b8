using ParceiroRural.Domain.Contas.Enums;
using DraleVel.Models;
using System.Linq;

namespace DraleVel.Domain.Pessoas
{
    public static class ColaboradorHelper
    {
        /// <summary>
        /// Either of the two data-entry profiles is enough; a collaborator with no profiles never
        /// qualifies.
        /// </summary>
        public static bool EResponsavelPelaDigitacao(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.ColaboradorCelulaDigitacao) 
                   || colaborador.PossuiPerfil(TipoDeUsuario.ColaboradorCelulaDigitacaoCredito);
        }

        /// <summary>
        /// The profile is stored as an integer, so the enum value must match the stored number.
        /// </summary>
        internal static bool PossuiPerfil(this IColaborador colaborador, TipoDeUsuario tipoUsuario)
        {
            return colaborador.ColaboradorPerfils.Any(p => p.TipoUsuario == (int) tipoUsuario);
        }
    }
}
