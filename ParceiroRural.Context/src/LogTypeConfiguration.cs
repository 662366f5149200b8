/*
 * Maps Log by declaring Id as its key; every other mapping is left to conventions.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Logs;

namespace ParceiroRural.Context.Types
{
    internal sealed class LogTypeConfiguration: EntityTypeConfiguration<Log>
    {
        public LogTypeConfiguration()
        {
            HasKey(q => q.Id);
        }
    }
}
