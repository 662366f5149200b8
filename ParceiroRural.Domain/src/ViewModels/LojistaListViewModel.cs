/*
 * Flattened listing row for a store user. It joins user data (name, email, id) with the store id
 * and the Matriz, Ativo and Bloqueado flags.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LojistaListViewModel
    {
        public string Nome { get; set; }

        public string Email { get; set; }

        public int IdUsuario { get; set; }

        public int IdLoja { get; set; }

        public bool Matriz { get; set; }

        public bool Ativo { get; set; }

        public bool Bloqueado { get; set; }
    }
}
