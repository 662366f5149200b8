/*
 * Maps Apontamento for Entity Framework 6 with an Id key, a required Nome of at most 100
 * characters, and PropostasApontamentos rows linked through IdApontamento.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesCelulaDigitacao
{
    internal sealed class ApontamentoTypeConfiguration : EntityTypeConfiguration<Apontamento>
    {
        public ApontamentoTypeConfiguration()
        {
            HasKey(q => q.Id);
            Property(q => q.Nome).HasMaxLength(100).IsRequired();
            HasMany(q => q.PropostasApontamentos).WithRequired().HasForeignKey(q => q.IdApontamento);
        }
    }
}
