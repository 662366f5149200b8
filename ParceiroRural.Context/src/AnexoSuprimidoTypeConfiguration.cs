/*
 * Maps AnexoSuprimido with key Id and required links to one Usuario and one Anexo.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.AnexosSuprimidos;

    #endregion

    internal sealed class AnexoSuprimidoTypeConfiguration : EntityTypeConfiguration<AnexoSuprimido> {
        public AnexoSuprimidoTypeConfiguration() {
            this.HasKey(q => q.Id);

            // Neither Usuario nor Anexo gets an inverse collection, so several AnexoSuprimido rows
            // may point to the same Usuario or Anexo.
            this.HasRequired(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
