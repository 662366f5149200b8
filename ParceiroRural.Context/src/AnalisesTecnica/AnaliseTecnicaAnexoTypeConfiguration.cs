/*
 * Maps AnaliseTecnicaAnexo for Entity Framework 6 as a link row keyed by Id that ties one
 * AnaliseTecnica to one Anexo through two required foreign keys.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal sealed class AnaliseTecnicaAnexoTypeConfiguration : EntityTypeConfiguration<AnaliseTecnicaAnexo>
    {
        public AnaliseTecnicaAnexoTypeConfiguration()
            : base()
        {
            // Both relationships use WithMany() with no argument, so neither AnaliseTecnica nor
            // Anexo exposes a collection of these rows. Because they are required,
            // IdAnaliseTecnica and IdAnexo cannot be null.
            HasKey(q => q.Id);

            // AnaliseTecnicaAnexo <=> AnaliseTecnica:
            // [ N <=> 1 ]
            HasRequired(q => q.AnaliseTecnica)
                .WithMany()
                .HasForeignKey(q => q.IdAnaliseTecnica);

            // AnaliseTecnicaAnexo <=> Anexo:
            // [ N <=> 1 ]
            HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
