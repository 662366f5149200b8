/*
 * Maps FonteDeRecurso with Id as its key and a Descricao of at most 255 characters. It has two
 * required child collections, its loan-type links and its Rateios, and both join through
 * IdFonteDeRecurso.
 */
using IronBug.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class FonteDeRecursoTypeConfiguration : EntityTypeConfiguration<FonteDeRecurso>
    {
        public FonteDeRecursoTypeConfiguration()
        {
            HasKey(q => q.Id);

            Property(q => q.Descricao)
                .HasMaxLength(255);

            // Mapped required from this side, as the link entity declares it.
            HasMany(q => q.FontesDeRecursoTipoEmprestimo)
                .WithRequired()
                .HasForeignKey(q => q.IdFonteDeRecurso);

            // Each Rateio must reference a FonteDeRecurso, so its IdFonteDeRecurso is
            // non-nullable.
            HasMany(q => q.Rateios)
                .WithRequired()
                .HasForeignKey(q => q.IdFonteDeRecurso);
        }
    }
}
