/*
 * Selects active proagros whose COP has not been printed yet, under a fixed label.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltroSeguroProagroAguardandoImpressaoDaCop : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Both conditions must hold: a null print date is not enough on its own, because the
        /// status must also be in the active group.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.DataDaImpressaoDaCop == null && StatusDoSeguroProagroAgrupado.Ativos.Contains(q.Status);
        }

        public override string Texto()
        {
            return "Aguardando impressão da COP";
        }
    }
}
