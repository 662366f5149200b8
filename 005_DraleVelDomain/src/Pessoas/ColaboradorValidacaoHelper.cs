using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Pessoas
{
    public static class ColaboradorValidacaoHelper
    {
        /// <summary>
        /// Throws an expected error unless the collaborator holds one of the data-entry profiles.
        /// </summary>
        public static void DeveSerResponsavelCelulaDigitacao(this IColaborador colaborador)
        {
            if (!colaborador.EResponsavelPelaDigitacao())
            {
                throw new ExpectedException("Você não é responsável pela Célula de Digitação!");
            }
        }
    }
}
