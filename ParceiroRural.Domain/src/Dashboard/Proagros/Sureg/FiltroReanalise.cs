/*
 * Matches proagros in the reanalysis status, under a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroReanalise : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is single-status equality, so no other status is counted.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.Reanalise;
        }

        public override string Texto()
        {
            return "Reanálise";
        }
    }
}
