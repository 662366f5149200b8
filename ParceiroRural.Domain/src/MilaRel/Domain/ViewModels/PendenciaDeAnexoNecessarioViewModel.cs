/*
 * Holds one pending required attachment of a proposal by ids, with who marked it and when, an
 * optional reason, an optional attachment date and optional nested attachment details.
 */
using System;

namespace ParceiroRural.Domain.ViewModels
{
    /// <summary>
    /// Being a record, equality compares every property value, including the nested
    /// AnexoNecessario.
    /// </summary>
    public sealed record PendenciaDeAnexoNecessarioViewModel
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        public int IdAnexoNecessario { get; set; }
        public int IdColaboradorMarcouComoPendencia { get; set; }
        public DateTime DataMarcadoComoPendencia { get; set; }
        public DateTime? DataAnexado { get; set; }
        public string? Motivo { get; set; }
        public AnexoNecessarioListViewModel? AnexoNecessario { get; set; }
    }
}
