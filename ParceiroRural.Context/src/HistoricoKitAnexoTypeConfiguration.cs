/*
 * Maps HistoricoKitAnexo keyed by Id as a join between a required HistoricoKit and a required
 * Anexo.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Kits;

    internal sealed class HistoricoKitAnexoTypeConfiguration : EntityTypeConfiguration<HistoricoKitAnexo>
    {
        public HistoricoKitAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.HistoricoKit)
                .WithMany()
                .HasForeignKey(q => q.IdHistoricoKit);
            // Anexo.HistoricosDoKit is the inverse collection, so an attachment can list the kit
            // histories it belongs to.
            HasRequired(q => q.Anexo)
                .WithMany(q => q.HistoricosDoKit)
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
