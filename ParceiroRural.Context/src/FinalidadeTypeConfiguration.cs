/*
 * Maps Finalidade with key Id, a Codigo of at most 4 characters, a required TipoDeEmprestimo, and
 * the Propostas that point to it.
 */
namespace ParceiroRural.Context.Types {
    #region

    using System.Data.Entity.ModelConfiguration;

    using ParceiroRural.Domain.Finalidades;

    #endregion

    internal class FinalidadeTypeConfiguration : EntityTypeConfiguration<Finalidade> {
        public FinalidadeTypeConfiguration() {
            this.HasKey(q => q.Id);

            // The Codigo column holds at most 4 characters.
            this.Property(q => q.Codigo).HasMaxLength(4);

            this
                .HasRequired(q => q.TipoDeEmprestimo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoEmprestimo);

            // WithOptional makes IdFinalidade nullable on Proposta, so a Proposta may exist
            // without a Finalidade and is then left out of every Propostas collection.
            this
                .HasMany(q => q.Propostas)
                .WithOptional()
                .HasForeignKey(q => q.IdFinalidade);
        }
    }
}
