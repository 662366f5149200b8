/*
 * Holds Id, Nome and an optional AnimaisPorHectare that stays null when no figure is set.
 */
using Helper;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class RegimeDeCriacaoViewModel
    {
        public int Id { get; set; }
        public string Nome { get; set; } = null!;
        public int? AnimaisPorHectare { get; set; }
    }
}
