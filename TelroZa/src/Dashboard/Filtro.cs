/*
 * Filtro is a base filter with neutral defaults that subclasses and decorators override, and
 * FiltroItem wraps any filter and adds an Id.
 */
using System;
using System.Linq.Expressions;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.Dashboard
{
    public abstract class Filtro<T> : IFiltro<T>
    {
        public virtual bool TelaPesquisa => false;

        public virtual bool Prioridade => false;

        public virtual string Grupo => null;

        public virtual string Descricao => null;

        /// <summary>
        /// Matches every row, so decorators that AND extra conditions start from no restriction.
        /// </summary>
        public virtual Expression<Func<T, bool>> GetExpressao(Usuario usuario) => t => true;

        public virtual bool VisivelPara(Usuario usuario) => true;
    }

    internal sealed class FiltroItem<T> : FiltroDecorado<T>, IFiltroItem<T>
    {
        public FiltroItem
        (
            IFiltro<T> filtro
        ) : base(filtro)
        {
        }

        /// <summary>
        /// Filtros sets this from the list position, starting at 1, and Dashboard copies it into
        /// IdFiltro.
        /// </summary>
        public int Id { get; set; }
    }
}
