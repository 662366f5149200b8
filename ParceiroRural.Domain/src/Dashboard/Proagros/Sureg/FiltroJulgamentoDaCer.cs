/*
 * Matches proagros in the CER judgment status, under a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroJulgamentoDaCer : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Exact equality on one status, run as part of the database query.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.JulgamentoDaCer;
        }

        public override string Texto()
        {
            return "Julgamento da CER";
        }
    }
}
