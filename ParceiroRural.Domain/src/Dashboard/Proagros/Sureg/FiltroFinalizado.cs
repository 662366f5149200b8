/*
 * Matches proagros with the finalized status, under a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroFinalizado : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Exact equality; the generator appends this filter to every user's list, with
        /// search-screen visibility.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.Finalizado;
        }

        public override string Texto()
        {
            return "Finalizado";
        }
    }
}
