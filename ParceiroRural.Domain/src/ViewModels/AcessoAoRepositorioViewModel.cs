/*
 * Pairs a user type with a selection flag, with no question or record id.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AcessoAoRepositorioViewModel
    {
        public TipoDeUsuario TipoUsuario { get; set; }

        public bool Selecionado { get; set; }
    }
}
