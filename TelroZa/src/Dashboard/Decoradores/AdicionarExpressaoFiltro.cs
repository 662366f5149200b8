/*
 * Narrows a wrapped filter by combining its per-user predicate with an extra one through LinqKit's
 * And.
 */
using LinqKit;
using System;
using System.Linq.Expressions;
using TelroZa.Context;

namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class AdicionarExpressaoFiltro<T> : FiltroDecorado<T>
    {
        private readonly Func<Usuario, Expression<Func<T, bool>>> _expressao;

        public AdicionarExpressaoFiltro
        (
            IFiltro<T> filtro,
            Func<Usuario, Expression<Func<T, bool>>> expressao
        ) : base(filtro)
        {
            _expressao = expressao;
        }

        /// <summary>
        /// The inner expression still comes first, so conditions from lower decorators are kept and
        /// a row must satisfy both.
        /// </summary>
        public override Expression<Func<T, bool>> GetExpressao(Usuario usuario) => base.GetExpressao(usuario).And(_expressao(usuario));
    }
}
