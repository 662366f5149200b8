/*
 * Maps AcessoAPerguntaFrequente for Entity Framework, with Id as the key and a required link to
 * its PerguntaFrequente through IdPerguntaFrequente.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.PerguntasFrequentes;

    #endregion

    internal sealed class AcessoAPerguntaFrequenteTypeConfiguration : EntityTypeConfiguration<AcessoAPerguntaFrequente> {
        public AcessoAPerguntaFrequenteTypeConfiguration() {
            this.HasKey(q => q.Id);

            // WithMany() names no collection here. The same foreign key is also configured from
            // the PerguntaFrequente side through its Acessos collection.
            this.HasRequired(q => q.PerguntaFrequente)
                .WithMany()
                .HasForeignKey(q => q.IdPerguntaFrequente);
        }
    }
}
