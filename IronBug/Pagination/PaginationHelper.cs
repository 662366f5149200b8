/*
 * Extension methods that wrap a query in a PagedQuery with the given filter; ToPagedQuery makes
 * the same call as Paginate.
 */
using System.Linq;

namespace IronBug.Pagination
{
    public static class PaginationHelper
    {
        public static PagedQuery<T> Paginate<T>(this IQueryable<T> query, QueryFilter filter)
        {
            return new PagedQuery<T>(query, filter);
        }

        public static PagedQuery<T> ToPagedQuery<T>(this IQueryable<T> query, QueryFilter filter)
        {
            return Paginate(query, filter);
        }
    }
}
