/*
 * Store reference holding only an identifier and a display name.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LojaViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; }
    }
}
