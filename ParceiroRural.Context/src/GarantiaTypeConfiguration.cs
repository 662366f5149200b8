/*
 * Maps Garantia with Id as its key. Every guarantee needs a Proposta and a TipoDeGarantia, and it
 * may also reference an Avalista and a Matricula.
 */
using IronBug.Context;
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class GarantiaTypeConfiguration : EntityTypeConfiguration<Garantia>
    {
        public GarantiaTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            HasRequired(q => q.TipoDeGarantia)
                .WithMany()
                .HasForeignKey(q => q.IdTipoGarantia);

            // These optional links make IdAvalista and IdMatricula nullable, so a guarantee can be
            // stored without either.
            HasOptional(q => q.Avalista)
                .WithMany()
                .HasForeignKey(q => q.IdAvalista);

            HasOptional(q => q.Matricula)
                .WithMany()
                .HasForeignKey(q => q.IdMatricula);
        }
    }
}
