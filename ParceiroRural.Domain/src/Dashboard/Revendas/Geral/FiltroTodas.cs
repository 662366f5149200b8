/*
 * The predicate is always true and matches every request, cancelled ones included. Any narrowing
 * comes only from decorators such as RevendaCriador.
 */
using ParceiroRural.Domain.Revendas;
using System;
using System.Linq.Expressions;

namespace ParceiroRural.Domain.Dashboard.Revendas.Geral
{
    public sealed class FiltroTodas : FiltroDeRevenda
    {
        public override FiltroDePesquisaDeRevenda Filtro()
        {
            return FiltroDePesquisaDeRevenda.Todas;
        }

        public override Expression<Func<Revenda, bool>> Predicate()
        {
            return q => true;
        }
    }
}
