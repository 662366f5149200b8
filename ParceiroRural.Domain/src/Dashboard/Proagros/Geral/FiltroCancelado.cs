/*
 * Matches proagros with the cancelled status. The label is that status's display name.
 */
using System;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroCancelado : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is an exact status match; finalized proagros are counted by a separate filter.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.Cancelado;
        }

        public override string Texto()
        {
            return StatusDoSeguroProagro.Cancelado.DisplayName();
        }
    }
}
