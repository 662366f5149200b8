/*
 * Maps the FonteDeRecursoTipoEmprestimo link entity. Each row pairs one FonteDeRecurso with one
 * TipoDeEmprestimo through two required, non-nullable foreign keys, which gives a many-to-many
 * relationship between the two.
 */
using IronBug.Context;
using ParceiroRural.Domain.FontesDeRecurso;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class FonteDeRecursoTipoEmprestimoTypeConfiguration : EntityTypeConfiguration<FonteDeRecursoTipoEmprestimo>
    {
        public FonteDeRecursoTipoEmprestimoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.FonteDeRecurso)
                .WithMany()
                .HasForeignKey(q => q.IdFonteDeRecurso);

            // This foreign key is named IdTipoEmprestimo, not IdTipoDeEmprestimo, and the
            // expression must match the entity's property.
            HasRequired(q => q.TipoDeEmprestimo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoEmprestimo);
        }
    }
}
