/*
 * Extension methods that wrap filters in the decorators, giving a fluent way to set description,
 * priority, visibility, search-screen flag, predicate and group. They also cover sequences and
 * lists of filters. Each call returns a new wrapper and leaves its argument as it was, except
 * Decorar, which replaces list entries in place. Later wrappers sit outside earlier ones, so a
 * later ComExpressao discards earlier conditions, while ComExpressaoAdicional keeps them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using TelroZa.Context;
using TelroZa.Dashboard.Decoradores;

namespace TelroZa.Dashboard
{
    public static class FiltroHelper
    {
        internal static IFiltro<T> ComDescricao<T>
        (
            this IFiltro<T> filtro,
            string descricao
        ) => new TrocarDescricaoFiltro<T>
        (
            filtro,
            _ => descricao
        );

        /// <summary>
        /// Appends the text in parentheses, so "Abertos" with "hoje" becomes "Abertos (hoje)". A
        /// null inner description gives " (hoje)".
        /// </summary>
        internal static IFiltro<T> ComLegenda<T>
        (
            this IFiltro<T> filtro,
            string descricao
        ) => new TrocarDescricaoFiltro<T>
        (
            filtro,
            s => s + " (" + descricao + ")"
        );

        internal static IFiltro<T> ComPrioridade<T>
        (
            this IFiltro<T> filtro
        ) => new TrocarPrioridadeFiltro<T>(filtro, true);

        internal static IFiltro<T> ComVisibilidade<T>
        (
            this IFiltro<T> filtro,
            Func<Usuario, bool> visibilidade
        ) => new TrocarVisibilidadeFiltro<T>
        (
            filtro,
            visibilidade
        );

        internal static IFiltro<T> ParaTelaDePesquisa<T>
        (
            this IFiltro<T> filtro
        ) => new TrocarTelaPesquisa<T>(filtro, true);

        internal static IFiltro<T> ComExpressao<T>
        (
            this IFiltro<T> filtro,
            Func<Usuario, Expression<Func<T, bool>>> expressao
        ) => new TrocarExpressaoFiltro<T>
        (
            filtro,
            expressao
        );

        internal static IFiltro<T> ComExpressaoAdicional<T>
        (
            this IFiltro<T> filtro,
            Func<Usuario, Expression<Func<T, bool>>> expressao
        ) => new AdicionarExpressaoFiltro<T>
        (
            filtro,
            expressao
        );

        /// <summary>
        /// Wraps the fixed expression in a function that ignores the user, so every user gets the
        /// same extra condition.
        /// </summary>
        internal static IFiltro<T> ComExpressaoAdicional<T>
        (
            this IFiltro<T> filtro,
            Expression<Func<T, bool>> expressao
        ) => filtro.ComExpressaoAdicional(u => expressao);

        /// <summary>
        /// The result is lazy, so new wrappers are created each time it is enumerated.
        /// </summary>
        internal static IEnumerable<IFiltro<T>> EmGrupo<T>
        (
            this IEnumerable<IFiltro<T>> filtros,
            string grupo
        ) => filtros
            .Select
            (
                f => new TrocarGrupoFiltro<T>
                (
                    f,
                    grupo
                )
            );

        internal static IEnumerable<IFiltro<T>> ParaTelaDePesquisa<T>
        (
            this IEnumerable<IFiltro<T>> filtros
        ) => filtros
            .Select(f => f.ParaTelaDePesquisa());

        /// <summary>
        /// Unlike Dashboard, this keeps search-screen filters, and it checks only visibility.
        /// </summary>
        public static IEnumerable<IFiltroItem<T>> VisiveisPara<T>
        (
            this IFiltros<T> filtros,
            Usuario usuario
        ) where T : class => filtros.Where(f => f.VisivelPara(usuario));

        internal static void Decorar<T>
        (
            this IList<IFiltro<T>> filtros,
            System.Func<IFiltro<T>, IFiltro<T>> decorador
        )
        {
            // Assigns through the indexer, so the list must allow items to be replaced, and each
            // entry is wrapped exactly once.
            for (int i = 0; i < filtros.Count; i++)
            {
                filtros[i] = decorador(filtros[i]);
            }
        }
    }
}
