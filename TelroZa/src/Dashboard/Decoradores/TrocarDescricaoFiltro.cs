/*
 * Replaces a wrapped filter's description with a function of the inner description, so it can
 * extend it or ignore it.
 */
using System;

namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarDescricaoFiltro<T> : FiltroDecorado<T>
    {
        private readonly Func<string, string> _descricao;

        public TrocarDescricaoFiltro
        (
            IFiltro<T> filtro,
            Func<string, string> descricao
        ) : base(filtro)
        {
            _descricao = descricao;
        }

        public override string Descricao => _descricao(base.Descricao);
    }
}
