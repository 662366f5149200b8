/*
 * Replaces a wrapped filter's per-user visibility check with a given function. The inner check is
 * never called, so this function alone decides whether Dashboard and VisiveisPara keep the filter.
 */
using System;
using TelroZa.Context;

namespace TelroZa.Dashboard.Decoradores
{
    internal sealed class TrocarVisibilidadeFiltro<T> : FiltroDecorado<T>
    {
        private readonly Func<Usuario, bool> _visibilidade;

        public TrocarVisibilidadeFiltro
        (
            IFiltro<T> filtro,
            Func<Usuario, bool> visibilidade
        ) : base(filtro)
        {
            _visibilidade = visibilidade;
        }

        public override bool VisivelPara(Usuario usuario) => _visibilidade(usuario);
    }
}
