/*
 * Forwards every virtual member to the wrapped proposal filter, so each subclass overrides only
 * the one member it changes. Decorators can be stacked, and every call travels down the chain to
 * the innermost concrete filter. Id is not virtual and is not forwarded, so each wrapper keeps its
 * own Id, separate from the wrapped filter's.
 */
using ParceiroRural.Domain.Dashboard.Enums;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Propostas
{
    internal class FiltroDePropostaDecorator : FiltroDeProposta
    {
        private readonly FiltroDeProposta _filtroDeProposta;

        /// <summary>
        /// The constructor is protected, so only subclasses can create a wrapper. The wrapped
        /// filter is stored as given and never replaced.
        /// </summary>
        protected FiltroDePropostaDecorator(FiltroDeProposta filtroDeProposta)
        {
            _filtroDeProposta = filtroDeProposta;
        }

        public override Expression<Func<Proposta, bool>> Predicate()
        {
            return _filtroDeProposta.Predicate();
        }

        public override FiltroDePesquisa Filtro()
        {
            return _filtroDeProposta.Filtro();
        }

        public override bool Prioridade()
        {
            return _filtroDeProposta.Prioridade();
        }

        public override string Texto()
        {
            return _filtroDeProposta.Texto();
        }

        public override string Aba()
        {
            return _filtroDeProposta.Aba();
        }

        public override string Grupo()
        {
            return _filtroDeProposta.Grupo();
        }

        public override string OrderBy()
        {
            return _filtroDeProposta.OrderBy();
        }

        public override bool Visivel()
        {
            return _filtroDeProposta.Visivel();
        }
    }
}
