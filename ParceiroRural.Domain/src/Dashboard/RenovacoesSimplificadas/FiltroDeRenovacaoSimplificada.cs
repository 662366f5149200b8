/*
 * Defines the filters for simplified renewals and the decorator base that forwards to a wrapped
 * filter. By default a filter is visible, not a priority, in group "" and on the "Revenda" tab,
 * and concrete filters must supply the predicate and the text.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
    public abstract class FiltroDeRenovacaoSimplificada
    {
        /// <summary>
        /// Set by the generator after the filters are built. It is not forwarded through
        /// decorators.
        /// </summary>
        public int Id { get; set; }

        public abstract Expression<Func<RenovacaoSimplificada, bool>> Predicate();
        public abstract string Texto();
        public virtual bool Prioridade() => false;
        /// <summary>
        /// An empty string, not null, so every ungrouped renewal filter lands in one panel keyed
        /// "".
        /// </summary>
        public virtual string Grupo() => "";
        public virtual string Aba() => "Revenda";
        public virtual bool Visivel() => true;
    }

    /// <summary>
    /// Base decorator. It forwards every member to the wrapped filter unless a subclass
    /// overrides it.
    /// </summary>
    internal class FiltroDeRenovacaoSimplificadaDecorator : FiltroDeRenovacaoSimplificada
    {
        private readonly FiltroDeRenovacaoSimplificada _filtro;

        /// <summary>
        /// Protected, so only the concrete decorators create it.
        /// </summary>
        protected FiltroDeRenovacaoSimplificadaDecorator(FiltroDeRenovacaoSimplificada filtro)
        {
            _filtro = filtro;
        }
        
        public override Expression<Func<RenovacaoSimplificada, bool>> Predicate() => _filtro.Predicate();
        public override string Texto() => _filtro.Texto();
        public override bool Prioridade() => _filtro.Prioridade();
        public override string Grupo() => _filtro.Grupo();
        public override string Aba() => _filtro.Aba();
        public override bool Visivel() => _filtro.Visivel();
    }
}
