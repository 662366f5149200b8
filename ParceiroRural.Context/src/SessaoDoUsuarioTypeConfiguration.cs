/*
 * Maps SessaoDoUsuario as an optional one-to-one addition to Usuario, keyed by IdUsuario, so each
 * user has at most one session row.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.Contas;

    #endregion

    internal sealed class SessaoDoUsuarioTypeConfiguration : EntityTypeConfiguration<SessaoDoUsuario> {
        public SessaoDoUsuarioTypeConfiguration() {
            this.HasKey(q => q.IdUsuario);

            // The key comes from the related Usuario, not from the database.
            this.Property(q => q.IdUsuario).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            this.HasRequired(q => q.Usuario)
                .WithOptional();

            // Token is mapped with conventional column settings; no length or required rule is
            // set.
            this.Property(q => q.Token);
        }
    }
}
