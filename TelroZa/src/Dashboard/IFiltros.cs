using System.Collections.Generic;

namespace TelroZa.Dashboard
{
    /// <summary>
    /// The numbered filters of a dashboard over table T.
    /// </summary>
    public interface IFiltros<T> : IEnumerable<IFiltroItem<T>>
    {
    }
}
