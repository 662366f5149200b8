/*
 * Maps the row recording one return reason raised on one Sureg analysis, keyed by Id, with
 * required links to the reason and the analysis and an optional link to a user.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.MotivosDeDevolucao;

namespace ParceiroRural.Context.Types.MotivosDeDevolucaoDaAnaliseSureg
{
    internal sealed class MotivoDeDevolucaoDaAnaliseSuregTypeConfiguration : EntityTypeConfiguration<MotivoDeDevolucaoDaAnaliseSureg>
    {
        public MotivoDeDevolucaoDaAnaliseSuregTypeConfiguration()
        {
            HasKey(q => q.Id);

            // The same relationship is declared from the reason side in
            // MotivoDeDevolucaoTypeConfiguration, so both declarations must stay identical.
            HasRequired(q => q.MotivoDeDevolucao)
                .WithMany(q => q.MotivosDeDevolucaoDaAnaliseSureg)
                .HasForeignKey(q => q.IdMotivoDeDevolucao);

            HasRequired(q => q.AnaliseSureg)
                .WithMany()
                .HasForeignKey(q => q.IdAnaliseSureg);

            HasOptional(q => q.UsuarioQueApontou)
                .WithMany()
                .HasForeignKey(q => q.IdUsuarioQueApontou);
        }
    }
}
