/*
 * Carries an integer id paired with an optional name, created empty or through the two-argument
 * constructor.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed record DropdownViewModel
    {
        public int Id { get; set; }
        public string? Nome { get; set; }

        public DropdownViewModel() { }

        public DropdownViewModel(int id, string? nome)
        {
            Id = id;
            Nome = nome;
        }
    }
}
