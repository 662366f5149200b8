/*
 * Links a user to a store, carries the Matriz flag, and nests the user's full view model.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LojistaViewModel
    {
        public int IdUsuario { get; set; }

        public int IdLoja { get; set; }

        public bool Matriz { get; set; }

        public UsuarioViewModel Usuario { get; set; }
    }
}
