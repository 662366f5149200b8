/*
 * Maps Assinante with key Id and a required link to one AnaliseSureg through IdAnaliseSureg.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.Assinantes;

    #endregion

    internal sealed class AssinanteTypeConfiguration : EntityTypeConfiguration<Assinante> {
        public AssinanteTypeConfiguration() {
            this.HasKey(q => q.Id);

            // WithMany() lets one AnaliseSureg have several Assinante rows, with no collection on
            // AnaliseSureg.
            this.HasRequired(q => q.AnaliseSureg)
                .WithMany()
                .HasForeignKey(q => q.IdAnaliseSureg);
        }
    }
}
