/*
 * Counts and lists proagro insurances whose status is awaiting signature of the withdrawal term.
 * The label is that status's display name.
 */
using System;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.SegurosProagro;
using ParceiroRural.Domain.SegurosProagro.Enums;

namespace ParceiroRural.Domain.Dashboard.Proagros.Agencia
{
    public sealed class FiltroSeguroProagroAguardandoAssinaturaDoTermoDeDesistencia : FiltroDeSeguroProagro
    {
        /// <summary>
        /// Matches one status value exactly.
        /// </summary>
        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return q => q.Status == StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia;
        }

        /// <summary>
        /// The label comes from the enum member's display name, so it changes with that name.
        /// </summary>
        public override string Texto()
        {
            return StatusDoSeguroProagro.AguardandoAssinaturaDoTermoDeDesistencia.DisplayName();
        }
    }
}
