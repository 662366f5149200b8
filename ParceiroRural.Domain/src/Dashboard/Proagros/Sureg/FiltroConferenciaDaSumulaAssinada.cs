/*
 * Matches proagros in the status for checking the signed summary, under a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroConferenciaDaSumulaAssinada : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Matches a single status value exactly.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.ConferenciaDaSumulaAssinada;
        }

        /// <summary>
        /// The label is literal text and is not read from the enum.
        /// </summary>
        public override string Texto()
        {
            return "Conferência da súmula assinada";
        }
    }
}
