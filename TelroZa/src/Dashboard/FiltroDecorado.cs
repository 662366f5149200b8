/*
 * Base for every decorator: each member forwards to the wrapped filter, so a subclass overrides
 * only what it changes. Wrappers can be stacked, and the outermost override wins.
 */
using System;
using System.Linq.Expressions;
using TelroZa.Context;

namespace TelroZa.Dashboard
{
    internal abstract class FiltroDecorado<T> : IFiltro<T>
    {
        private readonly IFiltro<T> _filtro;

        protected FiltroDecorado
        (
            IFiltro<T> filtro
        )
        {
            // There is no null check, so a null filter fails only when a forwarded member is first
            // used.
            _filtro = filtro;
        }

        public virtual bool TelaPesquisa => _filtro.TelaPesquisa;

        public virtual bool Prioridade => _filtro.Prioridade;

        public virtual string Grupo => _filtro.Grupo;

        public virtual string Descricao => _filtro.Descricao;

        public virtual Expression<Func<T, bool>> GetExpressao(Usuario usuario) => _filtro.GetExpressao(usuario);

        public virtual bool VisivelPara(Usuario usuario) => _filtro.VisivelPara(usuario);
    }
}
