/*
 * Maps the anexo link entity for Entity Framework 6, with an Id key and two required foreign keys:
 * one to an AnaliseCelulaDigitacao and one to an Anexo.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesCelulaDigitacao
{
    internal sealed class AnaliseCelulaDigitacaoAnexoTypeConfiguration : EntityTypeConfiguration<AnaliseCelulaDigitacaoAnexo>
    {
        public AnaliseCelulaDigitacaoAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);
            HasRequired(q => q.AnaliseCelulaDigitacao).WithMany().HasForeignKey(q => q.IdAnaliseCelulaDigitacao);
            HasRequired(q => q.Anexo).WithMany().HasForeignKey(q => q.IdAnexo);

        }
    }
}
