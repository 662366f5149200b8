using System.Collections.Generic;
using System.Linq;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.Helpers
{
    /// <summary>
    /// Role and profile checks of a user: the role links (Colaborador, TecnicoAgronomo, Vendedor,
    /// Lojista) and the collaborator's profiles (ColaboradorPerfil.TipoUsuario) must be loaded.
    /// </summary>
    public static class UsuarioHelper
    {
        public static bool EhColaborador(this Usuario usuario) => usuario?.Colaborador != null;
        public static bool EhTecnico(this Usuario usuario) => usuario?.TecnicoAgronomo != null;
        public static bool EhVendedor(this Usuario usuario) => usuario?.Vendedor != null;
        public static bool EhLojista(this Usuario usuario) => usuario?.Lojista != null;
        public static bool EhMatrizDoLojista(this Usuario usuario) => EhLojista(usuario) && usuario.Lojista.Matriz;
        public static bool EhAdministrador(this Usuario usuario) => EhColaborador(usuario) && usuario.Colaborador.Administrador;

        public static bool EhCriador(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.CriadorProposta);
        public static bool EhGerente(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.GerenteUnidadeAtendimento);
        public static bool EhGerenteUnidadeAtendimento(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.GerenteUnidadeAtendimento);
        public static bool EhGerenteAdministrativoFinanceiro(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.GerenteAdministrativoFinanceiro);
        public static bool EhAnalistaSureg(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.AnalistaSureg);
        public static bool EhResponsavelPelaDigitacao(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.ResponsavelCelulaDigitacao);
        public static bool EhResponsavelPelaFormalizacao(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.ResponsavelCelulaFormalizacao);
        public static bool EhResponsavelAlcadaCoordenador(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.Coordenador);
        public static bool EhAssessorDeSeguros(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.AssessorDeSeguros);
        public static bool EhEstagiario(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.Estagiario);
        public static bool PodeVisualizarContadorGeral(this Usuario usuario) => TemPerfil(usuario, TipoDeUsuario.PodeVisualizarContadorGeral);

        /// <summary>
        /// The collaborator's profiles as TipoDeUsuario numbers (empty for other users).
        /// </summary>
        public static IEnumerable<int> MeusPerfis(this Usuario usuario)
            => EhColaborador(usuario) ? usuario.Colaborador.Perfis.Select(q => (int)q.TipoUsuario).Distinct().ToList() : new List<int>();

        public static bool PossuiSomenteUmPerfil(this Usuario usuario) => MeusPerfis(usuario).Count() == 1;

        /// <summary>
        /// Ids of the service units the user is linked to.
        /// </summary>
        public static List<int> IdsDasUnidades(this Usuario usuario)
            => usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento).ToList();

        public static Usuario DeveSerColaborador(this Usuario usuario)
            => EhColaborador(usuario) ? usuario : throw new ExpectedException("Usuário deve ser um colaborador");

        public static Usuario DeveSerResponsavelPelaCelulaFormalizacao(this Usuario usuario)
            => EhResponsavelPelaFormalizacao(usuario) ? usuario : throw new ExpectedException("Usuário deve ser responsável pela célula de formalização");

        private static bool TemPerfil(Usuario usuario, TipoDeUsuario tipo)
            => EhColaborador(usuario) && usuario.Colaborador.Perfis.Any(q => q.TipoUsuario == tipo);
    }
}
