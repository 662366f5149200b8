/*
 * Maps AnaliseCelulaDigitacao for Entity Framework 6 as a dependent of Proposta that shares its
 * key, with links to colaboradores and to its anexo rows.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;

namespace ParceiroRural.Context.Types.AnalisesCelulaDigitacao
{
    internal sealed class AnaliseCelulaDigitacaoTypeConfiguration : EntityTypeConfiguration<AnaliseCelulaDigitacao>
    {
        public AnaliseCelulaDigitacaoTypeConfiguration()
        {
            HasKey(q => q.IdProposta);
            // The key is taken from the owning Proposta, so the database must not generate it and
            // IdProposta has to be set before saving.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // The Proposta is required here but optional on its side, so a Proposta may exist with
            // no analysis.
            HasRequired(q => q.Proposta).WithOptional();

            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
            HasOptional(q => q.ColaboradorCadastrouOperacao).WithMany().HasForeignKey(q => q.IdColaboradorCadastrouOperacao);
            HasOptional(q => q.ColaboradorAtualizouCadastro).WithMany().HasForeignKey(q => q.IdColaboradorAtualizouCadastro);
            HasOptional(q => q.ColaboradorQueLiberouCredito).WithMany().HasForeignKey(q => q.IdColaboradorQueLiberouCredito);

            HasMany(q => q.AnalisesCelulaDigitacaoAnexo).WithRequired().HasForeignKey(q => q.IdAnaliseCelulaDigitacao);
        }
    }
}
