/*
 * Wraps a source query and keeps its page window and sort fields as state. The sorted and paged
 * query is rebuilt each time the expression or an enumerator is requested. Sorted picks one field
 * and wraps the source in an OrderBy call, and Paged then adds Skip and Take. Total counts the
 * unsorted, unpaged source once and caches the result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace IronBug.Pagination
{
    /// <summary>
    /// One page of a query. The sort fields are added after paginating; the sort and the page window are applied
    /// when the query runs: the field named by the filter's Predicate (or the first one added) orders the rows,
    /// descending when Reverse. Without sort fields the source's own order stays.
    /// </summary>
    public class PagedQuery<T> : IPagedQuery, IQueryable<T>
    {
        private readonly IQueryable<T> _source;
        private readonly QueryFilter _filter;
        /// <summary>
        /// Kept in insertion order because the first entry is the fallback when Predicate names
        /// none.
        /// </summary>
        private readonly List<KeyValuePair<string, LambdaExpression>> _sorters = new List<KeyValuePair<string, LambdaExpression>>();
        private int? _total;

        public PagedQuery(IQueryable<T> source, QueryFilter filter)
        {
            _source = source;
            _filter = filter ?? new QueryFilter();
        }

        /// <summary>
        /// Counted on first read; later reads reuse that value even if the source changes.
        /// </summary>
        public int Total => _total ?? (_total = _source.Count()).Value;

        public void AddSorterField<TKey>(Expression<Func<T, TKey>> field)
        {
            // The key is the member path, so x => x.Cliente.Nome registers as "Cliente.Nome".
            AddSorterField(MemberPath(field.Body), field);
        }

        public void AddSorterField<TKey>(string name, Expression<Func<T, TKey>> field)
        {
            _sorters.Add(new KeyValuePair<string, LambdaExpression>(name, field));
        }

        public Type ElementType => typeof(T);

        /// <summary>
        /// LINQ operators applied on top of this object compose over the paged expression, after
        /// Skip and Take.
        /// </summary>
        public Expression Expression => Paged().Expression;

        public IQueryProvider Provider => _source.Provider;

        public IEnumerator<T> GetEnumerator() => Paged().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        private IQueryable<T> Paged()
        {
            var query = Sorted();

            // A Start of 0 or less skips nothing, and a Number of 0 or less takes every remaining
            // row. With Start 20 and Number 10, rows 21 to 30 come back.
            if (_filter.Start > 0)
            {
                query = query.Skip(_filter.Start);
            }

            return _filter.Number > 0 ? query.Take(_filter.Number) : query;
        }

        private IQueryable<T> Sorted()
        {
            if (!_sorters.Any())
            {
                return _source;
            }

            // Matching ignores case, so Predicate "data" finds a field named "Data", and among
            // duplicate names the first added wins. When nothing matches, the default pair has a
            // null Value.
            var sorter = _sorters.FirstOrDefault(s => string.Equals(s.Key, _filter.Predicate, StringComparison.OrdinalIgnoreCase));
            var field = sorter.Value ?? _sorters[0].Value;
            var method = _filter.Reverse ? "OrderByDescending" : "OrderBy";
            // Quote keeps the lambda as an expression tree for Queryable.OrderBy, and its
            // ReturnType supplies the key type argument.
            var call = Expression.Call(typeof(Queryable), method, new[] { typeof(T), field.ReturnType }, _source.Expression, Expression.Quote(field));

            return _source.Provider.CreateQuery<T>(call);
        }

        private static string MemberPath(Expression body)
        {
            // Removes a conversion wrapped around the member, such as boxing to object.
            if (body is UnaryExpression unary)
            {
                body = unary.Operand;
            }

            var names = new List<string>();

            // Walks from the outermost member inward, prepending each name, and stops at the
            // parameter.
            while (body is MemberExpression member)
            {
                names.Insert(0, member.Member.Name);
                body = member.Expression;
            }

            return string.Join(".", names);
        }
    }
}
