/*
 * Counts proagros still in progress, meaning every status except finalized and cancelled.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroSeguroProagroAtivos : FiltroDeSeguroProagro
    {
        /// <summary>
        /// It excludes two statuses instead of listing the rest, so any other status value matches.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status != StatusDoSeguroProagro.Finalizado && q.Status != StatusDoSeguroProagro.Cancelado;
        }

        public override string Texto()
        {
            return "Proagros em andamento";
        }
    }
}
