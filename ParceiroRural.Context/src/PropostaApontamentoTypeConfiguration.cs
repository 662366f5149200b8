/*
 * Maps PropostaApontamento as an association between a proposal and an Apontamento, both
 * mandatory, with an optional Colaborador.
 */
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class PropostaApontamentoTypeConfiguration : EntityTypeConfiguration<PropostaApontamento>
    {
        public PropostaApontamentoTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            this.HasRequired(q => q.Apontamento)
                .WithMany()
                .HasForeignKey(q => q.IdApontamento);

            // IdColaborador is nullable, so a row can be recorded without a collaborator. The
            // other two foreign keys must always reference existing rows.
            this.HasOptional(q => q.Colaborador)
                .WithMany()
                .HasForeignKey(q => q.IdColaborador);
        }
    }
}
