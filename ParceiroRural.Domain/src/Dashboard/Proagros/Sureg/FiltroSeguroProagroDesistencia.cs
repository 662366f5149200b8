/*
 * Matches proagros whose status falls in the grouped withdrawal set.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Sureg
{
    public sealed class FiltroSeguroProagroDesistencia : FiltroDeSeguroProagro
    {
        /// <summary>
        /// The predicate covers the whole group, while the label comes from the display name of the
        /// single withdrawal status.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => StatusDoSeguroProagroAgrupado.Desistencia.Contains(q.Status);
        }

        public override string Texto()
        {
            return StatusDoSeguroProagro.Desistencia.DisplayName();
        }
    }
}
