/*
 * Maps Empreendimento keyed by Id.
 */
namespace ParceiroRural.Context.Types
{
    using ParceiroRural.Domain.Gerais;
    using System.Data.Entity.ModelConfiguration;

    internal sealed class EmpreendimentoTypeConfiguration : EntityTypeConfiguration<Empreendimento>
    {
        public EmpreendimentoTypeConfiguration()
        {
            HasKey(q => q.Id);
            // AnalisesSureg rows may exist without an Empreendimento, so their IdEmpreendimento is
            // nullable.
            HasMany(q => q.AnalisesSureg)
                .WithOptional()
                .HasForeignKey(q => q.IdEmpreendimento);
        }
    }
}
