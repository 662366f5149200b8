/*
 * Maps PerguntaFrequente with key Id and its Acessos collection.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.PerguntasFrequentes;

    #endregion

    internal sealed class PerguntaFrequenteTypeConfiguration : EntityTypeConfiguration<PerguntaFrequente> {
        public PerguntaFrequenteTypeConfiguration() {
            this.HasKey(q => q.Id);

            // WithRequired means every access row needs a PerguntaFrequente. It uses the same
            // IdPerguntaFrequente key that AcessoAPerguntaFrequenteTypeConfiguration maps from the
            // other side.
            this.HasMany(q => q.Acessos)
                .WithRequired()
                .HasForeignKey(q => q.IdPerguntaFrequente);
        }
    }
}
