/*
 * Maps HistoricoDaProposta to an explicitly named table. Each entry belongs to one Proposta and
 * owns attachment and guarantee history rows, and Sureg analyses may point to it.
 */
using IronBug.Context;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Historicos;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types
{
    internal sealed class HistoricoDaPropostaTypeConfiguration : EntityTypeConfiguration<HistoricoDaProposta>
    {
        public HistoricoDaPropostaTypeConfiguration()
        {
            // Sets the table name explicitly, so EF does not derive one from the class name.
            ToTable("HistoricoProposta");

            HasKey(q => q.Id);

            HasRequired(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);

            HasMany(q => q.HistoricosDaPropostaAnexo)
                .WithRequired()
                .HasForeignKey(q => q.IdHistoricoProposta);

            HasMany(q => q.HistoricoDasGarantias)
                .WithRequired()
                .HasForeignKey(q => q.IdHistoricoProposta);

            // WithOptional keeps IdHistoricoProposta nullable, so an analysis does not have to
            // reference any history entry.
            HasMany(q => q.AnalisesSureg)
                .WithOptional()
                .HasForeignKey(q => q.IdHistoricoProposta);
        }
    }
}
