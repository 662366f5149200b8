/*
 * Base for the Proagro filter wrappers. It holds the wrapped filter and forwards each virtual
 * member to it, so a subclass overrides only what it changes. Id is not forwarded, so each wrapper
 * carries its own.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
    internal class FiltroDeSeguroProagroDecorator : FiltroDeSeguroProagro
    {
        private readonly FiltroDeSeguroProagro _filtro;

        /// <summary>
        /// The constructor is protected, so only subclasses create wrappers. Wrappers can nest, and
        /// each layer delegates to the one inside it.
        /// </summary>
        protected FiltroDeSeguroProagroDecorator(FiltroDeSeguroProagro filtro)
        {
            _filtro = filtro;
        }

        public override Expression<Func<SeguroProagro, bool>> Predicate()
        {
            return _filtro.Predicate();
        }

        public override string Texto()
        {
            return _filtro.Texto();
        }

        public override string Aba()
        {
            return _filtro.Aba();
        }

        public override bool Prioridade()
        {
            return _filtro.Prioridade();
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
}
