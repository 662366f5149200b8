/*
 * Two flat models for listing technicians: each TecnicoAgronomoListViewModel row repeats the name,
 * email and unit name next to flags such as Ativo, Gerente and Bloqueado, and may nest a
 * UsuarioListViewModel for the linked user.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public class TecnicoAgronomoListViewModel
    {
        public int IdUsuario { get; set; }
        public int? IdGerente { get; set; }
        public int? IdEmpresaDePericia { get; set; }
        public string NomeDaEmpresaDePericia { get; set; }
        public string Nome { get; set; }
        public string Email { get; set; }
        public string NomeDaUnidadeDeAtendimento { get; set; }
        public bool Ativo { get; set; }
        public bool Gerente { get; set; }
        public string ContaCorrenteParaAstec { get; set; }
        public bool Bloqueado { get; set; }
        public UsuarioListViewModel Usuario { get; set; }
    }

    public class UsuarioListViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string Login { get; set; }
        public string Email { get; set; }
        public bool Ativo { get; set; }
        public string NomeDaUnidadeDeAtendimento { get; set; }
        /// <summary>
        /// Phones arrive here as one combined string, not as a list of TelefoneViewModel entries.
        /// </summary>
        public string Telefones { get; set; }
        /// <summary>
        /// Unit membership is an array of ids that stays null unless assigned.
        /// </summary>
        public int[] IdsDasUnidades { get; set; }
    }
}
