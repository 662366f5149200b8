/*
 * Maps ApontamentoDaPrimeiraAnaliseNaGopBndes with key Id. Each row must belong to a
 * PreFormalisticaBndes and name its UsuarioQueApontou, while Anexo and UsuarioQueAnexou are
 * optional.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.PreFormalisticasBndes;

    #endregion

    internal sealed class ApontamentoDaPrimeiraAnaliseNaGopBndesTypeConfiguration :
        EntityTypeConfiguration<ApontamentoDaPrimeiraAnaliseNaGopBndes> {
        public ApontamentoDaPrimeiraAnaliseNaGopBndesTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.PreFormalisticaBndes)
                .WithMany()
                .HasForeignKey(q => q.IdPreFormalisticaBndes);

            this.HasRequired(q => q.UsuarioQueApontou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueApontou);

            // HasOptional makes IdAnexo and IdUsuarioQueAnexou nullable foreign keys, so a row may
            // be saved with no attachment. The two links are configured independently, and nothing
            // here requires them to be set together.
            this.HasOptional(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);

            this.HasOptional(q => q.UsuarioQueAnexou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueAnexou);
        }
    }
}
