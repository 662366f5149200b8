using System.Linq;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.Contas
{
    public static class UsuarioSessaoHelper
    {
        /// <summary>
        /// Copies the user's identity, roles, profiles and service units into the session user;
        /// reads Colaborador (with Perfis), TecnicoAgronomo, Vendedor, Lojista and
        /// UsuariosUnidadeDeAtendimento.
        /// </summary>
        public static UsuarioSessao ToUsuarioDaSessao(this Usuario usuario, bool superAdministrador)
        {
            var perfis = usuario.Colaborador?.Perfis.Select(q => (int)q.TipoUsuario).Distinct().ToList() ?? new System.Collections.Generic.List<int>();
            var lojista = usuario.Lojista != null && !usuario.Lojista.Excluido ? usuario.Lojista : null;

            return new UsuarioSessao
            {
                Id = usuario.Id,
                Nome = usuario.Nome,
                Login = usuario.Login,
                Email = usuario.Email,
                Ativo = usuario.Ativo,
                DataDoUltimoLogin = usuario.DataDoUltimoLogin,
                ESuperAdministrador = superAdministrador,
                EColaborador = usuario.Colaborador != null,
                Administrador = usuario.Colaborador?.Administrador ?? false,
                ETecnico = usuario.TecnicoAgronomo != null,
                EVendedor = usuario.Vendedor != null,
                VendedorAdministrador = usuario.Vendedor?.Administrador ?? false,
                IdEmpresaDeRevenda = usuario.Vendedor?.IdEmpresaDeRevenda,
                ELojista = lojista != null,
                EMatrizDoLojista = lojista?.Matriz ?? false,
                IdLoja = lojista?.IdLoja,
                Perfis = perfis,
                ECriadorProposta = perfis.Contains((int)TipoDeUsuario.CriadorProposta),
                EGerente = perfis.Contains((int)TipoDeUsuario.GerenteUnidadeAtendimento),
                EResponsavelCelulaFormalizacao = perfis.Contains((int)TipoDeUsuario.ResponsavelCelulaFormalizacao),
                IdsDasUnidades = usuario.UsuariosUnidadeDeAtendimento.Select(q => q.IdUnidadeAtendimento).Distinct().ToList()
            };
        }
    }
}
