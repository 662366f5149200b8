/*
 * A slim form of a required attachment with only its id and description.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class AnexoNecessarioSimpleViewModel
    {
        public int Id { get; set; }

        public string Descricao { get; set; }
    }
}
