/*
 * Maps RevendaAnexo as a join row linking one Revenda to one Anexo. Both IdRevenda and IdAnexo are
 * required, and no inverse collection is configured here.
 */
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Revendas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RevendaAnexoTypeConfiguration : EntityTypeConfiguration<RevendaAnexo>
    {
        public RevendaAnexoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Revenda)
                .WithMany()
                .HasForeignKey(q => q.IdRevenda);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
