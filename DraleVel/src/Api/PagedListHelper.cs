using System.Linq;
using PrivatraUtil3;

namespace DraleVel.Api
{
    public static class PagedListHelper
    {
        /// <summary>
        /// The page of the query that the request asks for ("pagina"), as the legacy list views show it.
        /// </summary>
        public static PagedList<T> ToPagedList<T>(this IQueryable<T> query) => new PagedList<T>(query, true);
    }
}
