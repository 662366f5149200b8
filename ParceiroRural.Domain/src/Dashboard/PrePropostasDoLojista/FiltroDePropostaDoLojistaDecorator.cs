/*
 * Is the root of every pre-proposal decorator, and it has a protected constructor, so it is only
 * ever created through a subclass. Id is a plain property on the base class and isn't forwarded,
 * so each wrapper holds its own Id.
 */
using System;
using System.Linq.Expressions;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Lojistas;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
    /// <summary>
    /// Forwards every member to the wrapped filter, so a subclass overrides only what it changes.
    /// </summary>
    internal class FiltroDePropostaDoLojistaDecorator : FiltroDePrePropostaDoLojista
    {
        /// <summary>
        /// The wrapped filter may itself be a decorator, so each call travels down the chain to the
        /// concrete filter.
        /// </summary>
        private readonly FiltroDePrePropostaDoLojista _filtro;

        protected FiltroDePropostaDoLojistaDecorator(FiltroDePrePropostaDoLojista filtro)
        {
            _filtro = filtro;
        }
        
        public override Expression<Func<PrePropostaDoLojista, bool>> Predicate() => _filtro.Predicate();
        public override FiltroDePesquisaDaPrePropostaDoLojista Filtro() => _filtro.Filtro();
        public override bool Prioridade() => _filtro.Prioridade();
        public override string Texto() => _filtro.Texto();
        public override string Aba() => _filtro.Aba();
        public override string Grupo() => _filtro.Grupo();
        public override bool Visivel() => _filtro.Visivel();
    }
}
