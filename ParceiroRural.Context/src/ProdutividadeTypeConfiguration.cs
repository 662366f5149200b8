/*
 * Maps Produtividade with an optional link to Proposta, so IdProposta may be null and a
 * productivity record can exist without any proposal.
 */
using ParceiroRural.Domain.Produtividades;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class ProdutividadeTypeConfiguration : EntityTypeConfiguration<Produtividade>
    {
        public ProdutividadeTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasOptional(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);
        }
    }
}
