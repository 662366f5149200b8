/*
 * Maps GrauDaHipoteca with an Id key and a required link to its Hipoteca through the non-nullable
 * IdHipoteca column.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Hipotecas;

namespace ParceiroRural.Context.Types.Hipotecas
{
    internal sealed class GrauDaHipotecaTypeConfiguration : EntityTypeConfiguration<GrauDaHipoteca>
    {
        public GrauDaHipotecaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Hipoteca).WithMany().HasForeignKey(q => q.IdHipoteca);
        }
    }
}
