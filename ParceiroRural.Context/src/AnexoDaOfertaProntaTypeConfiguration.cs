/*
 * Maps AnexoDaOfertaPronta with key Id and required links to an OfertaPronta and an
 * AnexoNecessario, and keeps Binario out of the database.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.OfertasProntas;

    #endregion

    internal sealed class AnexoDaOfertaProntaTypeConfiguration : EntityTypeConfiguration<AnexoDaOfertaPronta> {
        public AnexoDaOfertaProntaTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.OfertaPronta)
                .WithMany()
                .HasForeignKey(q => q.IdOfertaPronta);

            this.HasRequired(q => q.AnexoNecessario)
                .WithMany()
                .HasForeignKey(q => q.IdAnexoNecessario);

            // Binario gets no column, so Entity Framework neither saves nor loads it; any value it
            // holds lives only in memory.
            this.Ignore(q => q.Binario);
        }
    }
}
