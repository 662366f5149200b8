/*
 * Maps CodigoDeExcecaoPelaCultura keyed by Id, tying each row to one TipoDeEmprestimo and one
 * TipoDeCultura, both required.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.TiposDeEmprestimos;

    internal sealed class CodigoDeExcecaoPelaCulturaTypeConfiguration : EntityTypeConfiguration<CodigoDeExcecaoPelaCultura>
    {
        public CodigoDeExcecaoPelaCulturaTypeConfiguration()
        {
            HasKey(q => q.Id);
            // Each required link makes its foreign key non-nullable, and neither target type gets
            // a collection back to these rows.
            HasRequired(q => q.TipoDeEmprestimo)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeEmprestimo);
            HasRequired(q => q.TipoDeCultura)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeCultura);
        }
    }
}
