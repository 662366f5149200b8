/*
 * Decorators that each change one aspect of a pre-proposal filter and forward everything else
 * through the base decorator. The expression decorator narrows the predicate. The others replace
 * priority, text, tab, group or visibility with a fixed value, whatever the wrapped filter
 * returned.
 */
using System;
using System.Linq.Expressions;
using LinqKit;
using ParceiroRural.Domain.Lojistas;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
    /// <summary>
    /// Narrows the wrapped filter: a record must satisfy both the inner predicate and the extra
    /// expression.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaExpressao : FiltroDePropostaDoLojistaDecorator
    {
        private readonly Expression<Func<PrePropostaDoLojista, bool>> _expression;

        public FiltroDePrePropostaDoLojistaExpressao(FiltroDePrePropostaDoLojista filtro, Expression<Func<PrePropostaDoLojista, bool>> expression) : base(filtro)
        {
            _expression = expression;
        }

        /// <summary>
        /// The LinqKit And combines the two expressions into one, which the query provider can then
        /// translate.
        /// </summary>
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate() => base.Predicate().And(_expression);
    }

    /// <summary>
    /// Marks the counter as priority whatever the inner filter says.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaPrioridadeDecorator : FiltroDePropostaDoLojistaDecorator
    {
        public FiltroDePrePropostaDoLojistaPrioridadeDecorator(FiltroDePrePropostaDoLojista filtro) : base(filtro)
        {
        }

        public override bool Prioridade() => true;
    }

    /// <summary>
    /// Replaces the label, including the default enum display name.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaTextoDecorator : FiltroDePropostaDoLojistaDecorator
    {
        private readonly string _texto;

        public FiltroDePrePropostaDoLojistaTextoDecorator(FiltroDePrePropostaDoLojista filtro, string texto) : base(filtro)
        {
            _texto = texto;
        }

        public override string Texto() => _texto;
    }

    /// <summary>
    /// Sets the tab, which is null by default.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaAbaDecorator : FiltroDePropostaDoLojistaDecorator
    {
        private readonly string _aba;

        public FiltroDePrePropostaDoLojistaAbaDecorator(FiltroDePrePropostaDoLojista filtro, string aba) : base(filtro)
        {
            _aba = aba;
        }

        public override string Aba() => _aba;
    }

    /// <summary>
    /// Sets the group key used to gather counters into panels.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaGrupoDecorator : FiltroDePropostaDoLojistaDecorator
    {
        private readonly string _grupo;

        public FiltroDePrePropostaDoLojistaGrupoDecorator(FiltroDePrePropostaDoLojista filtro, string grupo) : base(filtro)
        {
            _grupo = grupo;
        }

        public override string Grupo() => _grupo;
    }
    
    /// <summary>
    /// Overrides visibility outright. Visibilidade(false) hides the filter even if the inner filter
    /// was visible, and a wrapper added later still forwards false.
    /// </summary>
    internal sealed class FiltroDePrePropostaDoLojistaVisibilidadeDecorator : FiltroDePropostaDoLojistaDecorator
    {
        private readonly bool _visibilidade;

        public FiltroDePrePropostaDoLojistaVisibilidadeDecorator(FiltroDePrePropostaDoLojista filtro, bool visibilidade) : base(filtro)
        {
            _visibilidade = visibilidade;
        }

        /// <summary>
        /// Visivel() is what the dashboard builders use to drop filters after numbering.
        /// </summary>
        public override bool Visivel() => _visibilidade;
    }
}
