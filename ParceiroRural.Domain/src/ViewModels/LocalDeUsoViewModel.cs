/*
 * A usage location with an id, a name and a grouping label.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class LocalDeUsoViewModel
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public string Grupo { get; set; }
    }
}
