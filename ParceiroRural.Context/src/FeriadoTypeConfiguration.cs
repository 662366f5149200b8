/*
 * Maps Feriado keyed by Id, with Nome limited to 100 characters and a required one-to-many link to
 * its FeriadosMoveis through IdFeriado.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Feriados;

    internal sealed class FeriadoTypeConfiguration : EntityTypeConfiguration<Feriado>
    {
        public FeriadoTypeConfiguration()
        {
            HasKey(q => q.Id);
            Property(q => q.Nome).HasMaxLength(100);
            HasMany(q => q.FeriadosMoveis)
                .WithRequired()
                .HasForeignKey(q => q.IdFeriado);
        }
    }
}
