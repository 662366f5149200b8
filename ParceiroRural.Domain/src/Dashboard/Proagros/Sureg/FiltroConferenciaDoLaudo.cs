/*
 * Matches proagros in the report-checking status.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroConferenciaDoLaudo : FiltroDeSeguroProagro
    {
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.ConferenciaDoLaudo;
        }

        /// <summary>
        /// The label describes the next step, analysing the report and sending it to GOP, instead
        /// of repeating the status name.
        /// </summary>
        public override string Texto()
        {
            return "Laudo para análise e envio a GOP";
        }
    }
}
