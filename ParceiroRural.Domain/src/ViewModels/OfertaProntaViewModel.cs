/*
 * A ready offer with a harvest value, an optional link to a proposal and its collection of
 * attachments.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.ViewModels
{
    public sealed class OfertaProntaViewModel
    {
        public int Id { get; set; }

        public int? IdProposta { get; set; }

        public decimal ValorDaColheita { get; set; }

        public ICollection<AnexoDaOfertaProntaViewModel> Anexos { get; set; }
    }
}
