/*
 * Mutable record linking an attachment to a proposal; the nullable fields can be left unset.
 */
using System;

namespace ParceiroRural.Domain.NovasPropostas
{
    public sealed record VinculoDeAnexoRequest
    {
        public int IdProposta { get; set; }
        public int IdAnexo { get; set; }
        /// <summary>
        /// Nullable, so null is a valid value and takes part in the record's value-based equality.
        /// </summary>
        public int? IdAnexoNecessario { get; set; }
        public DateTime? DataDeVencimento { get; set; }
    }
}
