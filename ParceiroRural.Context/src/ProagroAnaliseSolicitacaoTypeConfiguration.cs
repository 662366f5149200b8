/*
 * Maps ProagroAnaliseSolicitacao as the one-to-one dependent of ProagroSolicitacao, sharing its
 * key IdSolicitacao, with a required EventoProagro and Cidade and a collection of technical
 * manager complements.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Proagros;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProagroAnaliseSolicitacaoTypeConfiguration: EntityTypeConfiguration<ProagroAnaliseSolicitacao>
    {
        public ProagroAnaliseSolicitacaoTypeConfiguration()
        {
            HasKey(q => q.IdSolicitacao);
            // The key comes from the owning solicitation and is not generated.
            Property(q => q.IdSolicitacao).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Required on both ends with this side dependent, so IdSolicitacao also acts as the
            // foreign key to ProagroSolicitacao.
            HasRequired(q => q.ProagroSolicitacao).WithRequiredDependent(q => q.ProagroAnaliseSolicitacao);
            HasRequired(q => q.EventoProagro).WithMany().HasForeignKey(q => q.IdEventoProagro);
            HasRequired(q => q.Cidade).WithMany().HasForeignKey(q => q.IdCidade);
            // Complements store this analysis's IdSolicitacao in IdAnaliseSolicitacao.
            HasMany(q => q.ComplementosDoGerenteTecnico).WithRequired().HasForeignKey(q => q.IdAnaliseSolicitacao);
        }
    }
}
