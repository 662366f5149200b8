/*
 * Replaces a wrapped filter's predicate with one built per user. The inner expression is never
 * called, while the other members still pass through.
 */
using System;
using System.Linq.Expressions;
using TelroZa.Context;

namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarExpressaoFiltro<T> : FiltroDecorado<T>
    {
        private readonly Func<Usuario, Expression<Func<T, bool>>> _expressao;

        public TrocarExpressaoFiltro
        (
            IFiltro<T> filtro,
            Func<Usuario, Expression<Func<T, bool>>> expressao
        ) : base(filtro)
        {
            _expressao = expressao;
        }

        public override Expression<Func<T, bool>> GetExpressao(Usuario usuario) => _expressao(usuario);
    }
}
