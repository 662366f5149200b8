/*
 * Matches proagros whose status belongs to the grouped set for analysis at GOP.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroEmAnaliseNaGop : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is a membership test, so the count covers all statuses in that group.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => StatusDoSeguroProagroAgrupado.EmAnaliseNaGop.Contains(q.Status);
        }

        public override string Texto()
        {
            return "Em análise na GOP";
        }
    }
}
