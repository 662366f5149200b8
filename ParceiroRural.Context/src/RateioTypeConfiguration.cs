/*
 * Maps Rateio for Entity Framework 6: each Rateio must reference a FonteDeRecurso and owns a
 * DebitosDeRateio collection whose items carry a non-null IdRateio.
 */
#nullable disable
using ParceiroRural.Domain.FontesDeRecurso;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RateioTypeConfiguration : EntityTypeConfiguration<Rateio>
    {
        public RateioTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.FonteDeRecurso).WithMany().HasForeignKey(q => q.IdFonteDeRecurso);

            //Coleções
            HasMany(q => q.DebitosDeRateio).WithRequired().HasForeignKey(q => q.IdRateio);
        }
    }
}
