/*
 * Entity for a simplified renewal of a member for one crop type, optionally tied to a proposal,
 * with its date and an optional cancellation date.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeCultura;
using System;

namespace ParceiroRural.Domain.Propostas
{
    public class RenovacaoSimplificada
    {
        public int Id { get; set; }
        public int IdAssociado { get; set; }
        public int IdTipoDeCultura { get; set; }
        /// <summary>
        /// Nullable, so a renewal can exist without a proposal.
        /// </summary>
        public int? IdProposta { get; set; }
        public DateTime Data { get; set; }
        public DateTime? DataDeCancelamento { get; set; }

        public virtual Associado Associado { get; set; }
        public virtual TipoDeCultura TipoDeCultura { get; set; }
        public virtual Proposta Proposta { get; set; }
    }
}
