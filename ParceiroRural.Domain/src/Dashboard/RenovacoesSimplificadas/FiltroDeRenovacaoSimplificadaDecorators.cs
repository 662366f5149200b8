/*
 * Decorators for renewal filters: one ANDs an extra expression onto the wrapped predicate, one
 * fixes the group and one forces priority. Every other member reaches the wrapped filter through
 * the base decorator.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    internal sealed class FiltroDeRenovacaoSimplificadaExpressaoDecorator : FiltroDeRenovacaoSimplificadaDecorator
    {
        private readonly Expression<Func<RenovacaoSimplificada, bool>> _expression;

        public FiltroDeRenovacaoSimplificadaExpressaoDecorator(FiltroDeRenovacaoSimplificada filtro, Expression<Func<RenovacaoSimplificada, bool>> expression) : base(filtro)
        {
            _expression = expression;
        }

        /// <summary>
        /// The inner predicate and the extra expression must both hold. Stacking several of these
        /// decorators keeps narrowing the same query.
        /// </summary>
        public override Expression<Func<RenovacaoSimplificada, bool>> Predicate() => base.Predicate().And(_expression);
    }

    internal sealed class FiltroDeRenovacaoSimplificadaGrupoDecorator : FiltroDeRenovacaoSimplificadaDecorator
    {
        private readonly string _grupo;

        public FiltroDeRenovacaoSimplificadaGrupoDecorator(FiltroDeRenovacaoSimplificada filtro, string grupo) : base(filtro)
        {
            _grupo = grupo;
        }

        /// <summary>
        /// Replaces the inner group even when the inner filter already set one.
        /// </summary>
        public override string Grupo() => _grupo;
    }

    internal sealed class FiltroDeRenovacaoSimplificadaPrioridadeDecorator : FiltroDeRenovacaoSimplificadaDecorator
    {
        public FiltroDeRenovacaoSimplificadaPrioridadeDecorator(FiltroDeRenovacaoSimplificada filtro) : base(filtro)
        {
        }

        /// <summary>
        /// Always true, whatever the wrapped filter returned.
        /// </summary>
        public override bool Prioridade() => true;
    }
}
