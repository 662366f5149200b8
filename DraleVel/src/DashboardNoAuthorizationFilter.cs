/*
 * A dashboard authorization filter whose Authorize returns true for every request.
 */
using Hangfire.Dashboard;

namespace DraleVel
{
    public sealed class DashboardNoAuthorizationFilter : IDashboardAuthorizationFilter
    {
        public bool Authorize(DashboardContext dashboardContext)
        {
            return true;
        }
    }
}
