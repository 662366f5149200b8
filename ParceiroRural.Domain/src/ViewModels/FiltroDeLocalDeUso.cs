/*
 * Filter input that combines a proposal id, a ready-offer id, a set of LocalDeUso enum values and
 * required-attachment ids.
 */
using ParceiroRural.Domain.AnexosNecessarios.Enums;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class FiltroDeLocalDeUso
    {
        public int IdProposta { get; set; }

        public int IdOfertaPronta { get; set; }

        public LocalDeUso[] LocaisDeUso { get; set; }

        public int[] IdsAnexosNecessarios { get; set; }
    }
}
