/*
 * Maps Avalista: each guarantor must belong to a proposal, may link to an associate, and owns a
 * collection of Garantias whose nullable IdAvalista points back to it.
 */
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class AvalistaTypeConfiguration : EntityTypeConfiguration<Avalista>
    {
        public AvalistaTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            // Optional, so IdAssociado may be null when the guarantor has no associate record.
            this.HasOptional(q => q.Associado)
                .WithMany()
                .HasForeignKey(q => q.IdAssociado);

            this.HasMany(q => q.Garantias)
                .WithOptional()
                .HasForeignKey(q => q.IdAvalista);
        }
    }
}
