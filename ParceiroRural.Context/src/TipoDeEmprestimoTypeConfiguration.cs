/*
 * Stores loan types in table TipoEmprestimo with Descricao capped at 200 characters. Each loan
 * type needs one interest indexer. Attachment requirements, linked declarations and exception
 * codes must each point at a loan type, while purposes may.
 */
using ParceiroRural.Domain.TiposDeEmprestimos;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.DeclaracoesVinculadas;
using ParceiroRural.Domain.Finalidades;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeEmprestimoTypeConfiguration : EntityTypeConfiguration<TipoDeEmprestimo> {
        public TipoDeEmprestimoTypeConfiguration() {
            // No key is declared in this class, so Code First conventions choose it.
            ToTable("TipoEmprestimo");

            Property(q => q.Descricao)
                .HasMaxLength(200);

            HasRequired(q => q.IndexadorDeJuros).WithMany().HasForeignKey(q => q.IdIndexadorJuros);

            HasMany(q => q.AnexoNecessarioTiposDeEmprestimo).WithRequired().HasForeignKey(q => q.IdTipoEmprestimo);

            HasMany(q => q.DeclaracoesVinculadas).WithRequired().HasForeignKey(q => q.IdTipoEmprestimo);

            HasMany(q => q.CodigosDeExcecaoPelaCultura).WithRequired().HasForeignKey(q => q.IdTipoDeEmprestimo);

            // The foreign key on purposes is nullable, so a purpose can exist without a loan type.
            HasMany(q => q.Finalidades).WithOptional().HasForeignKey(q => q.IdTipoEmprestimo);
        }
    }
}
