/*
 * Maps the attachment-reason lookup, keyed by Id, and its collection of link rows to analysis
 * attachments.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class MotivoAnexoTypeConfiguration : EntityTypeConfiguration<MotivoAnexo>
    {
        public MotivoAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Required, matching the link entity's own mapping.
            HasMany(q => q.AnalisesSuregAnexoMotivoAnexo).WithRequired().HasForeignKey(q => q.IdMotivoAnexo);
        }
    }
}
