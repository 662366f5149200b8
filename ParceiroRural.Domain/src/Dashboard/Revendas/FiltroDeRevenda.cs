/*
 * Abstract base for resale dashboard filters. Subclasses supply the query predicate and the search
 * filter value, while the label, group, tab, priority and visibility have defaults that subclasses
 * can override.
 */
using System;
using System.Linq.Expressions;
using IronBug.Helpers;
using ParceiroRural.Domain.Revendas;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
    public abstract class FiltroDeRevenda
    {
        public int Id { get; set; }

        public abstract Expression<Func<Revenda, bool>> Predicate();
        public abstract FiltroDePesquisaDeRevenda Filtro();

        /// <summary>
        /// By default the label is the display name of the value that Filtro returns.
        /// </summary>
        public virtual string Texto()
        {
            return Filtro().DisplayName();
        }

        /// <summary>
        /// Returns null unless a subclass overrides it; the tab below works the same way.
        /// </summary>
        public virtual string Grupo()
        {
            return null;
        }

        public virtual string Aba()
        {
            return null;
        }

        public virtual bool Prioridade()
        {
            return false;
        }

        public virtual bool Visivel()
        {
            return true;
        }
    }
}
