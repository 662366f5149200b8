/*
 * Matches proagros whose status is in the grouped awaiting-final-report set, with a fixed label.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroAguardandoLaudoFinal : FiltroDeSeguroProagro
    {
        /// <summary>
        /// The Sureg list also uses a second instance narrowed to expired harvests. This predicate
        /// itself has no date condition.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => StatusDoSeguroProagroAgrupado.AguardandoLaudoFinal.Contains(q.Status);
        }

        public override string Texto()
        {
            return "Aguardando laudo final";
        }
    }
}
