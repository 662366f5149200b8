/*
 * Maps AnexoNecessarioTipoGarantia for Entity Framework 6 as a link row keyed by Id. It pairs one
 * TipoDeGarantia with one AnexoNecessario through the required keys IdTipoGarantia and
 * IdAnexoNecessario.
 */
using ParceiroRural.Domain.AnexosNecessarios;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnexosNecessarios
{
    internal sealed class AnexoNecessarioTipoGarantiaTypeConfiguration : EntityTypeConfiguration<AnexoNecessarioTipoGarantia>
    {
        public AnexoNecessarioTipoGarantiaTypeConfiguration()
            : base()
        {
            // AnexoNecessarioTypeConfiguration maps the same IdAnexoNecessario from the principal
            // side, through AnexoNecessarioTiposDeGarantia. TipoDeGarantia gets no inverse
            // collection.
            HasKey(q => q.Id);


            // AnexoNecessarioTipoGarantia <=> TipoDeGarantia:
            // [ N <=> 1 ]
            HasRequired(q => q.TipoDeGarantia)
                .WithMany()
                .HasForeignKey(q => q.IdTipoGarantia);

            // AnexoNecessarioTipoGarantia <=> AnexoNecessario:
            // [ N <=> 1 ]
            HasRequired(q => q.AnexoNecessario)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessario);
        }
    }
}
