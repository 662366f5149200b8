/*
 * Maps KitAnexo, keyed by Id, as a link that requires one Anexo and one Kit, with no collection of
 * it declared on either side.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Kits;

namespace ParceiroRural.Context.Types
{
    internal sealed class KitAnexoTypeConfiguration: EntityTypeConfiguration<KitAnexo>
    {
        public KitAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
            HasRequired(q => q.Kit).WithMany().HasForeignKey(q => q.IdKit);
        }
    }
}
