/*
 * Maps ProagroLaudoAssinado and lets each Proagro point at one signed report through a nullable
 * IdLaudoAssinadoAtual. One report can be current for several Proagro rows, and null means none is
 * set.
 */
using ParceiroRural.Domain.Proagros;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroLaudoAssinadoTypeConfiguration : EntityTypeConfiguration<ProagroLaudoAssinado>
    {
        public ProagroLaudoAssinadoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasMany(q => q.Proagros)
                .WithOptional()
                .HasForeignKey(q => q.IdLaudoAssinadoAtual);
        }
    }
}
