/*
 * Maps an AnaliseSureg attachment, which needs both its analysis and its Anexo and owns a
 * collection of reason links.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class AnaliseSuregAnexoTypeConfiguration : EntityTypeConfiguration<AnaliseSuregAnexo>
    {
        public AnaliseSuregAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.AnaliseSureg).WithMany().HasForeignKey(q => q.IdAnaliseSureg);
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);
            // Same required key that the link entity maps from its own side.
            HasMany(q => q.AnalisesSuregAnexoMotivoAnexo).WithRequired().HasForeignKey(q => q.IdAnaliseSuregAnexo);
        }
    }
}
