/*
 * Maps RenovacaoSimplificada: a renewal always has an associate and a TipoDeCultura, and it may
 * also be tied to a proposal.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.TiposDeCultura;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class RenovacaoSimplificadaTypeConfiguration : EntityTypeConfiguration<RenovacaoSimplificada>
    {
        public RenovacaoSimplificadaTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            // This link is optional, so IdProposta stays null for a renewal without a proposal.
            // IdAssociado and IdTipoDeCultura are non-nullable.
            this.HasOptional(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            this.HasRequired(q => q.Associado)
                .WithMany()
                .HasForeignKey(q => q.IdAssociado);

            this.HasRequired(q => q.TipoDeCultura)
                .WithMany()
                .HasForeignKey(q => q.IdTipoDeCultura);
        }
    }
}
