/*
 * Maps RespostaDoCriador with key Id and three required links: to a Proposta, a Campo and an
 * Anexo.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.CamposDinamicos;

    #endregion

    internal sealed class RespostaDoCriadorTypeConfiguration : EntityTypeConfiguration<RespostaDoCriador> {
        public RespostaDoCriadorTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            this.HasRequired(q => q.Campo)
                .WithMany()
                .HasForeignKey(q => q.IdCampo);

            // Anexo is required too, so a RespostaDoCriador cannot be saved without one. A
            // Proposta, Campo or Anexo may hold many such rows, since none of them has an inverse
            // collection.
            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
