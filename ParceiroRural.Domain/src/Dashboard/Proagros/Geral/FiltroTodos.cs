using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroTodos : FiltroDeSeguroProagro
    {
        /// <summary>
        /// The constant true predicate adds no condition, so the count is the total number of
        /// insurances.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => true;
        }

        public override string Texto()
        {
            return "Todos";
        }
    }
}
