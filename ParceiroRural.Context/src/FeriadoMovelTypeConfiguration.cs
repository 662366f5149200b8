/*
 * Maps FeriadoMovel keyed by Id; each movable holiday must point to an existing Feriado through
 * the non-nullable IdFeriado.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Feriados;

    internal sealed class FeriadoMovelTypeConfiguration : EntityTypeConfiguration<FeriadoMovel>
    {
        public FeriadoMovelTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Feriado)
                .WithMany()
                .HasForeignKey(q => q.IdFeriado);
        }
    }
}
