/*
 * Maps AnexoNecessarioTipoEmprestimo for Entity Framework 6 as a link row keyed by Id. It pairs
 * one TipoDeEmprestimo with one AnexoNecessario through the required keys IdTipoEmprestimo and
 * IdAnexoNecessario.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnexosNecessarios
{
    internal sealed class AnexoNecessarioTipoEmprestimoTypeConfiguration : EntityTypeConfiguration<AnexoNecessarioTipoEmprestimo>
    {
        public AnexoNecessarioTipoEmprestimoTypeConfiguration()
            : base()
        {
            // AnexoNecessarioTypeConfiguration maps the same IdAnexoNecessario from the principal
            // side, through AnexoNecessarioTiposDeEmprestimo. TipoDeEmprestimo gets no inverse
            // collection.
            HasKey(q => q.Id);

            // AnexoNecessarioTipoEmprestimo <=> TipoDeEmprestimo:
            // [ N <=> 1 ]
            HasRequired(q => q.TipoDeEmprestimo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoEmprestimo);

            // AnexoNecessarioTipoEmprestimo <=> AnexoNecessario:
            // [ N <=> 1 ]
            HasRequired(q => q.AnexoNecessario)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessario);
        }
    }
}
