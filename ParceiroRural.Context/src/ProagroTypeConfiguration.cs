/*
 * Maps Proagro as a one-to-one extension of a proposal that shares its key, and points it at the
 * current request, signed report and technical complement through optional keys.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Proagros;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroTypeConfiguration : EntityTypeConfiguration<Proagro>
    {
        public ProagroTypeConfiguration()
        {
            HasKey(q => q.IdProposta);

            // The key is copied from the proposal, so the database must not generate it.
            Property(q => q.IdProposta).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            HasRequired(q => q.Proposta).WithOptional();

            // A null IdSolicitacaoAtual means the record has no current request.
            HasOptional(q => q.ProagroSolicitacao).WithMany().HasForeignKey(q => q.IdSolicitacaoAtual);

            // The withdrawal request shares the Proagro key and needs its Proagro row to exist
            // first.
            HasOptional(q => q.ProagroSolicitacaoDesistencia).WithRequired(q => q.Proagro);

            HasOptional(q => q.ProagroLaudoAssinado).WithMany().HasForeignKey(q => q.IdLaudoAssinadoAtual);

            // The complement configuration maps this same foreign key, so changes here must stay
            // in agreement with that mapping.
            HasOptional(q => q.ProagroComplementoGerenteTecnico).WithMany().HasForeignKey(p => p.IdComplementoGerenteTecnicoAtual);
        }
    }
}
