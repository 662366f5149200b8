/*
 * Matches proagros in the requested status, with a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroSeguroProagroSolicitado : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Exact equality on one status value, which is applied inside the database query that uses
        /// it.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.Solicitado;
        }

        public override string Texto()
        {
            return "Solicitado";
        }
    }
}
