/*
 * A permission that links a menu to a user type, with the menu description and a Selecionado flag.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class PermissaoViewModel
    {
        public int Id { get; set; }

        public int IdMenu { get; set; }

        public TipoDeUsuario TipoUsuario { get; set; }

        public string DescricaoDoMenu { get; set; }

        public bool Selecionado { get; set; }
    }
}
