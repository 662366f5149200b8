/*
 * Maps Avaliacao with key Id and required links to one Proposta and one Usuario.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.Avaliacoes;

    #endregion

    internal sealed class AvaliacaoTypeConfiguration : EntityTypeConfiguration<Avaliacao> {
        public AvaliacaoTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            // Both links are many-to-one with no inverse collections, so one Proposta or one
            // Usuario may have many Avaliacao rows.
            this.HasRequired(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);
        }
    }
}
