/*
 * Reduces a repository category to an Id and a Nome.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class CategoriaDoRepositorioViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
