/*
 * Maps DeclaracaoVinculada keyed by Id; each row must reference one TipoDeEmprestimo through
 * IdTipoEmprestimo.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.DeclaracoesVinculadas;

    internal sealed class DeclaracaoVinculadaTypeConfiguration : EntityTypeConfiguration<DeclaracaoVinculada>
    {
        public DeclaracaoVinculadaTypeConfiguration()
        {
            HasKey(q => q.Id);
            // No collection is declared back on TipoDeEmprestimo.
            HasRequired(q => q.TipoDeEmprestimo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoEmprestimo);
        }
    }
}
