// Stand-in for the Hangfire.SqlServer package (its storage speaks to SQL Server, which is not here): UseSqlServerStorage
// gives Hangfire the in-memory storage of the Hangfire.InMemory package, so the dashboard and the server run; jobs and
// recurring-job state last as long as the application does (the recurring jobs are set again at every start).
using Hangfire.InMemory;

namespace Hangfire
{
    public static class SqlServerStorageExtensions
    {
        public static IGlobalConfiguration<JobStorage> UseSqlServerStorage(this IGlobalConfiguration configuration, string nameOrConnectionString) =>
            configuration.UseStorage<JobStorage>(new InMemoryStorage());
    }
}
