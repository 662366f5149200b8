/*
 * Matches proagros in the SICOR cancellation status. The label is that status's display name.
 */
using System;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroSeguroProagroCancelamentoNoSicor : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Exact match; the label and the predicate use the same enum member, so they stay in step.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.CancelamentoNoSicor;
        }

        public override string Texto()
        {
            return StatusDoSeguroProagro.CancelamentoNoSicor.DisplayName();
        }
    }
}
