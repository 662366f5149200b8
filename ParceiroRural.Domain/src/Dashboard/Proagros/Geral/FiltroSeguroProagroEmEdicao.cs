/*
 * Matches proagros currently being edited, under a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroSeguroProagroEmEdicao : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is exact status equality, so returned-for-editing proagros have their own status
        /// and are not counted here.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.EmEdicao;
        }

        public override string Texto()
        {
            return "Em edição";
        }
    }
}
