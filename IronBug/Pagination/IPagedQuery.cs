using System.Linq;

namespace IronBug.Pagination
{
    /// <summary>
    /// A query of one page; Total counts the rows of every page.
    /// </summary>
    public interface IPagedQuery : IQueryable
    {
        int Total { get; }
    }
}
