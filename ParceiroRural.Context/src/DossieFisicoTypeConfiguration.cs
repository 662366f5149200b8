/*
 * Maps DossieFisico keyed by Id, tied to a required Kit and linked to itself through
 * IdVersaoAnterior.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Dossies;

    internal sealed class DossieFisicoTypeConfiguration : EntityTypeConfiguration<DossieFisico>
    {
        public DossieFisicoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.Kit)
                .WithMany()
                .HasForeignKey(q => q.IdKit);
            // DossiesFisicos holds the dossiers whose IdVersaoAnterior points at this one; a null
            // IdVersaoAnterior means the dossier has no earlier version.
            HasMany(q => q.DossiesFisicos)
                .WithOptional()
                .HasForeignKey(q => q.IdVersaoAnterior);
        }
    }
}
