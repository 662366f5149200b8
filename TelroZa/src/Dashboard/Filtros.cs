/*
 * Base for a filter set. Subclasses call AddRange to register filters, each wrapped in a
 * FiltroItem, and enumeration returns them in insertion order.
 */
using System.Collections;
using System.Collections.Generic;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.Dashboard
{
    internal abstract class Filtros<T> : IFiltros<T>
    {
        private readonly IList<IFiltroItem<T>> _filtros;

        protected Filtros()
        {
            _filtros = new List<IFiltroItem<T>> { };
        }

        protected void AddRange
        (
            IEnumerable<IFiltro<T>> filtros
        )
        {
            filtros.ForEach
            (
                f =>
                {
                    _filtros.Add
                    (
                        new FiltroItem<T>(f) { Id = _filtros.Count + 1 }
                    );
                }
            );
        }

        public IEnumerator<IFiltroItem<T>> GetEnumerator() => _filtros.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
