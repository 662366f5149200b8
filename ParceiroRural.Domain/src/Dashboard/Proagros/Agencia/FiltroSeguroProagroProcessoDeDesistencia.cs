/*
 * Matches proagros whose status is exactly the withdrawal-process status. The label is that
 * status's display name.
 */
using System;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltroSeguroProagroProcessoDeDesistencia : FiltroDeSeguroProagro
    {
        /// <summary>
        /// This is single-value equality, unlike the Sureg withdrawal filter, which tests a grouped
        /// set.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.ProcessoDeDesistencia;
        }

        public override string Texto()
        {
            return StatusDoSeguroProagro.ProcessoDeDesistencia.DisplayName();
        }
    }
}
