/*
 * Maps the row linking one AnaliseSuregAnexo to one MotivoAnexo; neither foreign key may be null.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class AnaliseSuregAnexoMotivoAnexoTypeConfiguration : EntityTypeConfiguration<AnaliseSuregAnexoMotivoAnexo>
    {
        public AnaliseSuregAnexoMotivoAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            // Required on both sides: AnaliseSuregAnexo also maps IdAnaliseSuregAnexo as required.
            HasRequired(q => q.AnaliseSuregAnexo).WithMany().HasForeignKey(q => q.IdAnaliseSuregAnexo);
            HasRequired(q => q.MotivoAnexo).WithMany().HasForeignKey(q => q.IdMotivoAnexo);
        }
    }
}
