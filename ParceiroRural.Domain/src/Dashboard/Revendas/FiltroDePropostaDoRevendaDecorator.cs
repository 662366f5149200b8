/*
 * Decorators for resale filters. The base class forwards each overridden member to the wrapped
 * filter. Each sealed subclass changes exactly one member: it ANDs in an extra predicate, forces
 * priority, or fixes the label, tab, group or visibility. Wrappers created by
 * FiltroDeRevendaHelper stack, and the outermost one decides any member that more than one layer
 * sets.
 */
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
    /// <summary>
    /// The protected constructor means only the subclasses below can wrap a filter. Members it does
    /// not override keep the base FiltroDeRevenda behaviour instead of consulting the wrapped
    /// filter.
    /// </summary>
    internal class FiltroDePropostaDoRevendaDecorator : FiltroDeRevenda
    {
        private readonly FiltroDeRevenda _filtro;

        protected FiltroDePropostaDoRevendaDecorator(FiltroDeRevenda filtro)
        {
            _filtro = filtro;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            return _filtro.Predicate();
        }

        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return _filtro.Filtro();
        }

        public override bool Prioridade()
        {
            return _filtro.Prioridade();
        }

        public override string Texto()
        {
            return _filtro.Texto();
        }

        public override string Aba()
        {
            return _filtro.Aba();
        }

        public override string Grupo()
        {
            return _filtro.Grupo();
        }

        public override bool Visivel()
        {
            return _filtro.Visivel();
        }
    }

    /// <summary>
    /// Narrows the wrapped filter's predicate with an extra condition. Restrictions by company or
    /// by unit are added this way.
    /// </summary>
    internal sealed class FiltroDeRevendaExpressao : FiltroDePropostaDoRevendaDecorator
    {
        readonly Expression<Func<Revenda, bool>> _expression;

        public FiltroDeRevendaExpressao(FiltroDeRevenda filtro, Expression<Func<Revenda, bool>> expression) : base(filtro)
        {
            _expression = expression;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            // Example: wrapping FiltroEmEdicao with RevendaCriador gives "not cancelled, not sent
            // to the agency, and the seller's company matches the user's".
            return LinqKit.PredicateBuilder.And(base.Predicate(), _expression);
        }
    }

    /// <summary>
    /// Reports priority as true regardless of the inner filter.
    /// </summary>
    internal sealed class FiltroDeRevendaPrioridadeDecorator : FiltroDePropostaDoRevendaDecorator
    {
        public FiltroDeRevendaPrioridadeDecorator(FiltroDeRevenda filtro) : base(filtro)
        {
        }

        public override bool Prioridade()
        {
            return true;
        }
    }

    /// <summary>
    /// Replaces the label with fixed text, for example the custom agency-sequence label in
    /// FiltrosUnidadeDeAtendimento.
    /// </summary>
    internal sealed class FiltroDeRevendaTextoDecorator : FiltroDePropostaDoRevendaDecorator
    {
        private readonly string _texto;

        public FiltroDeRevendaTextoDecorator(FiltroDeRevenda filtro, string texto) : base(filtro)
        {
            _texto = texto;
        }

        public override string Texto()
        {
            return _texto;
        }
    }

    /// <summary>
    /// Replaces the tab name, which ends up as Contador.Aba on the dashboard.
    /// </summary>
    internal sealed class FiltroDeRevendaAbaDecorator : FiltroDePropostaDoRevendaDecorator
    {
        private readonly string _aba;

        public FiltroDeRevendaAbaDecorator(FiltroDeRevenda filtro, string aba) : base(filtro)
        {
            _aba = aba;
        }

        public override string Aba()
        {
            return _aba;
        }
    }

    /// <summary>
    /// Replaces the group name. The dashboard groups counters into panels by this value.
    /// </summary>
    internal sealed class FiltroDeRevendaGrupoDecorator : FiltroDePropostaDoRevendaDecorator
    {
        private readonly string _grupo;

        public FiltroDeRevendaGrupoDecorator(FiltroDeRevenda filtro, string grupo) : base(filtro)
        {
            _grupo = grupo;
        }

        public override string Grupo()
        {
            return _grupo;
        }
    }

    /// <summary>
    /// Returns the stored flag instead of the inner value. When the flag is false,
    /// GeradorDeDashboardRevenda drops the filter only after numbering it.
    /// </summary>
    internal sealed class FiltroDeRevendaVisibilidadeDecorator : FiltroDePropostaDoRevendaDecorator
    {
        private readonly bool _visibilidade;

        public FiltroDeRevendaVisibilidadeDecorator(FiltroDeRevenda filtro, bool visibilidade) : base(filtro)
        {
            _visibilidade = visibilidade;
        }

        public override bool Visivel()
        {
            return _visibilidade;
        }
    }
}
