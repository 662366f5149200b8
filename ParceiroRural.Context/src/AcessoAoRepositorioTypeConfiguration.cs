/*
 * Maps AcessoAoRepositorio for Entity Framework: Id is the key, and each row must point to one
 * Repositorio through IdRepositorio.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.Repositorios;

    #endregion

    internal sealed class AcessoAoRepositorioTypeConfiguration : EntityTypeConfiguration<AcessoAoRepositorio> {
        public AcessoAoRepositorioTypeConfiguration() {
            this.HasKey(q => q.Id);

            // WithMany() gives Repositorio no collection back to these rows, so many access rows
            // may share one Repositorio.
            this.HasRequired(q => q.Repositorio)
                .WithMany()
                .HasForeignKey(q => q.IdRepositorio);
        }
    }
}
