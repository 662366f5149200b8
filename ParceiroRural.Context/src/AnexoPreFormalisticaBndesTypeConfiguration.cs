/*
 * Maps AnexoPreFormalisticaBndes with key Id and three required many-to-one links: to a
 * PreFormalisticaBndes, a Usuario and an Anexo, each through its own Id column.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.PreFormalisticasBndes;

    #endregion

    internal sealed class AnexoPreFormalisticaBndesTypeConfiguration :
        EntityTypeConfiguration<AnexoPreFormalisticaBndes> {
        public AnexoPreFormalisticaBndesTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.PreFormalisticaBndes)
                .WithMany()
                .HasForeignKey(q => q.IdPreFormalisticaBndes);

            // Because the link is required, the IdUsuario column is not nullable, and a row cannot
            // be saved without a Usuario.
            this.HasRequired(q => q.Usuario)
                .WithMany()
                .HasForeignKey(q => q.IdUsuario);

            this.HasRequired(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
