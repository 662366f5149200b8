/*
 * Answers profile questions about a collaborator by searching its ColaboradorPerfils for an entry
 * whose integer TipoUsuario equals a TipoDeUsuario value. Each E method tests one profile, and a
 * collaborator may hold several, so these checks are independent of one another.
 * EResponsavelCelulaDigitacao and EGerente only forward to another check.
 */
using ParceiroRural.Domain.Contas.Enums;
using DraleVel.Models;
using System.Linq;

namespace DraleVel.Domain.Pessoas
{
    public static class ColaboradorHelper
    {
        /// <summary>
        /// The data-entry profile (ResponsavelCelulaDigitacao, the one data-entry profile TipoDeUsuario has) is
        /// needed; a collaborator with no profiles never qualifies.
        /// </summary>
        public static bool EResponsavelPelaDigitacao(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.ResponsavelCelulaDigitacao);
        }

        public static bool EResponsavelCelulaDigitacao(this IColaborador colaborador)
        {
            // Gives the same result as EResponsavelPelaDigitacao, which the validation helpers
            // call directly.
            return colaborador.EResponsavelPelaDigitacao();
        }

        public static bool EResponsavelCelulaFormalizacao(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.ResponsavelCelulaFormalizacao);
        }

        public static bool ECriadorProposta(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.CriadorProposta);
        }

        public static bool EAnalistaSureg(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.AnalistaSureg);
        }

        public static bool EResponsavelAlcadaCoordenador(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.Coordenador);
        }

        /// <summary>
        /// The plain manager is the service unit's manager (TipoColaborador.Gerente).
        /// </summary>
        public static bool EGerente(this IColaborador colaborador)
        {
            return colaborador.EGerenteUnidadeAtendimento();
        }

        public static bool EGerenteUnidadeAtendimento(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.GerenteUnidadeAtendimento);
        }

        public static bool EGerenteAdministrativoFinanceiro(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.GerenteAdministrativoFinanceiro);
        }

        public static bool EAssessorDeSeguros(this IColaborador colaborador)
        {
            return colaborador.PossuiPerfil(TipoDeUsuario.AssessorDeSeguros);
        }

        /// <summary>
        /// Any returns false on an empty profile list; the enum is cast to int because profiles
        /// store the type as an integer, and duplicate entries change nothing.
        /// </summary>
        internal static bool PossuiPerfil(this IColaborador colaborador, TipoDeUsuario tipoUsuario)
        {
            return colaborador.ColaboradorPerfils.Any(p => p.TipoUsuario == (int) tipoUsuario);
        }
    }
}
