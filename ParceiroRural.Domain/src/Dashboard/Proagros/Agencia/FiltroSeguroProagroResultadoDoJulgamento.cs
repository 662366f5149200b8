/*
 * Matches proagros whose status is in the grouped set for judgment results, shown under a fixed
 * label.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltroSeguroProagroResultadoDoJulgamento : FiltroDeSeguroProagro
    {
        /// <summary>
        /// One filter stands for every status in that group, so its count adds them all together.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => StatusDoSeguroProagroAgrupado.ResultadoDoJulgamento.Contains(q.Status);
        }

        public override string Texto()
        {
            return "Resultado do julgamento";
        }
    }
}
