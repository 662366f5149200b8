/*
 * Maps ApontamentoDaSegundaAnaliseNaGopBndes with the same shape as the first-analysis rows: key
 * Id, a required PreFormalisticaBndes and UsuarioQueApontou, and an optional Anexo and
 * UsuarioQueAnexou.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.PreFormalisticasBndes;

    #endregion

    internal sealed class ApontamentoDaSegundaAnaliseNaGopBndesTypeConfiguration :
        EntityTypeConfiguration<ApontamentoDaSegundaAnaliseNaGopBndes> {
        public ApontamentoDaSegundaAnaliseNaGopBndesTypeConfiguration() {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.PreFormalisticaBndes)
                .WithMany()
                .HasForeignKey(q => q.IdPreFormalisticaBndes);

            // UsuarioQueApontou and UsuarioQueAnexou both point to Usuario but through separate
            // foreign keys, so they may name different users or the same one.
            this.HasRequired(q => q.UsuarioQueApontou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueApontou);

            // A null IdAnexo leaves the link empty instead of being rejected.
            this.HasOptional(q => q.Anexo)
                .WithMany()
                .HasForeignKey(q => q.IdAnexo);

            this.HasOptional(q => q.UsuarioQueAnexou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueAnexou);
        }
    }
}
