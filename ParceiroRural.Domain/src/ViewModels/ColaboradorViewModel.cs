/*
 * Defines two collaborator shapes. The detailed one holds a cargo id, a nested user and a profile
 * list that starts empty. The list form replaces the cargo id with the cargo name and adds a
 * Bloqueado flag.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class ColaboradorViewModel
    {
        public int IdUsuario { get; set; }
        /// <summary>
        /// Nullable, so a collaborator may have no cargo.
        /// </summary>
        public int? IdCargo { get; set; }
        public string LoginAnaliseCredito { get; set; }
        public string SenhaAnaliseCredito { get; set; }
        public bool Administrador { get; set; }
        public bool ContatoDaRevenda { get; set; }
        public UsuarioViewModel Usuario { get; set; }

        public List<ColaboradorPerfilViewModel> Perfis { get; set; } = new List<ColaboradorPerfilViewModel>();
    }

    public sealed class ColaboradorListViewModel
    {
        public int IdUsuario { get; set; }
        public string LoginAnaliseCredito { get; set; }
        public string SenhaAnaliseCredito { get; set; }
        public bool Administrador { get; set; }
        public bool ContatoDaRevenda { get; set; }
        public string NomeDoCargo { get; set; }
        public bool Bloqueado { get; set; }
        public UsuarioListViewModel Usuario { get; set; }
    }
}
