/*
 * Matches proagros that were returned for editing, shown with a fixed label.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Geral
{
    public sealed class FiltroSeguroProagroDevolvidoParaEdicao : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Matches the returned-for-editing status exactly; the agency and technician lists mark
        /// this filter as priority.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.DevolvidoParaEdicao;
        }

        public override string Texto()
        {
            return "Devolvido para edição";
        }
    }
}
