/*
 * Maps DebitoDeRateio with Id as its key and three links. Rateio and Colaborador are required, so
 * their foreign keys are non-nullable; Proposta is optional.
 */
using IronBug.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.FontesDeRecurso;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class DebitoDeRateioTypeConfiguration : EntityTypeConfiguration<DebitoDeRateio>
    {
        public DebitoDeRateioTypeConfiguration()
        {
            HasKey(q => q.Id);

            // IdProposta is nullable, so a debit can exist without a proposal.
            HasOptional(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            HasRequired(q => q.Rateio)
                .WithMany()
                .HasForeignKey(q => q.IdRateio);

            HasRequired(q => q.Colaborador)
                .WithMany()
                .HasForeignKey(q => q.IdColaborador);
        }
    }
}
