/*
 * Wraps the profile checks from ColaboradorHelper as guards: each throws ExpectedException with a
 * message when the collaborator lacks the profile and returns normally otherwise.
 */
using DraleVel.Domain.Excecoes;
using DraleVel.Models;

namespace DraleVel.Domain.Pessoas
{
    public static class ColaboradorValidacaoHelper
    {
        public static void DeveSerResponsavelCelulaDigitacao(this IColaborador colaborador)
        {
            // Reached from UsuarioDigitacaoHelper once the user is known to be a collaborator, so
            // the data-entry actions in PropostaDigitacaoHelper stop here for every other profile.
            if (!colaborador.EResponsavelPelaDigitacao())
            {
                throw new ExpectedException("Você não é responsável pela Célula de Digitação!");
            }
        }

        public static void DeveSerAnalistaSureg(this IColaborador colaborador)
        {
            if (!colaborador.EAnalistaSureg())
            {
                throw new ExpectedException("Você não é Analista da Sede!");
            }
        }

        public static void DeveSerCoordenador(this IColaborador colaborador)
        {
            // The coordinator guard reads the Coordenador profile through
            // EResponsavelAlcadaCoordenador.
            if (!colaborador.EResponsavelAlcadaCoordenador())
            {
                throw new ExpectedException("Você não é Coordenador!");
            }
        }

        public static void DeveSerCriadorProposta(this IColaborador colaborador)
        {
            if (!colaborador.ECriadorProposta())
            {
                throw new ExpectedException("Você não é Criador de Proposta!");
            }
        }

        public static void DeveSerResponsavelCelulaFormalizacao(this IColaborador colaborador)
        {
            if (!colaborador.EResponsavelCelulaFormalizacao())
            {
                throw new ExpectedException("Você não é responsável pela Célula de Formalização!");
            }
        }
    }
}
