using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// The signed-in user as kept in the session: identity, roles and the service units and
    /// profiles (TipoDeUsuario values) that permissions and filters check. Built by
    /// UsuarioSessaoHelper.ToUsuarioDaSessao at login and kept as the session's ISessionUser.
    /// </summary>
    [Serializable]
    public sealed class UsuarioSessao : ISessionUser
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        string ISessionUser.Name => Nome;
        public bool Ativo { get; set; }
        public DateTime DataDoUltimoLogin { get; set; }
        public bool Administrador { get; set; }
        public bool ESuperAdministrador { get; set; }
        public bool EColaborador { get; set; }
        public bool ETecnico { get; set; }
        public bool EVendedor { get; set; }
        public bool VendedorAdministrador { get; set; }
        public int? IdEmpresaDeRevenda { get; set; }
        public bool ELojista { get; set; }
        public bool EMatrizDoLojista { get; set; }
        public int? IdLoja { get; set; }
        public bool ECriadorProposta { get; set; }
        public bool EGerente { get; set; }
        public bool EResponsavelCelulaFormalizacao { get; set; }
        public List<int> Perfis { get; set; } = new List<int>();
        public List<int> IdsDasUnidades { get; set; } = new List<int>();
        /// <summary>
        /// Set while another user has taken this identity.
        /// </summary>
        public int? IdUsuarioQueTomouAIdentidade { get; set; }
    }
}
