/*
 * Pairs an identifier with a description; a data shape with no logic.
 */
namespace ParceiroRural.Domain.ViewModels
{
    public sealed class EventoProagroViewModel
    {
        public int Id { get; set; }
        public string Descricao { get; set; }
    }
}
