/*
 * Maps HistoricoKit for Entity Framework 6: Id is the key, each record belongs to one required Kit
 * through IdKit, and it owns attachments that reference it through IdHistoricoKit.
 */
using ParceiroRural.Domain.Kits;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class HistoricoKitTypeConfiguration : EntityTypeConfiguration<HistoricoKit>
    {
        public HistoricoKitTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Kit).WithMany().HasForeignKey(q => q.IdKit);

            HasMany(q => q.HistoricoKitAnexos).WithRequired().HasForeignKey(q => q.IdHistoricoKit);

            // Binario gets no column, so the context never saves or loads its value.
            Ignore(q => q.Binario);
        }
    }
}
