using System.Collections.Generic;
using System.Linq;

namespace TelroZa.Dashboard
{
    /// <summary>
    /// The dashboard counts, grouped by the filters' group.
    /// </summary>
    public interface IDashboard : IEnumerable<IGrouping<string, IDashboardItem>>
    {
    }
}
