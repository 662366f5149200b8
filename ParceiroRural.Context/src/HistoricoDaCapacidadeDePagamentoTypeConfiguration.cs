/*
 * Maps HistoricoDaCapacidadeDePagamento keyed by Id, with optional links to a Proposta and an
 * AnaliseSureg and a required link to a HistoricoAnaliseSureg.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Historicos;

    internal sealed class HistoricoDaCapacidadeDePagamentoTypeConfiguration : EntityTypeConfiguration<HistoricoDaCapacidadeDePagamento>
    {
        public HistoricoDaCapacidadeDePagamentoTypeConfiguration()
        {
            // ToTable replaces the table name Entity Framework would otherwise derive from the
            // class name.
            ToTable("HistoricoCapacidadeDePagamento");
            HasKey(q => q.Id);
            HasOptional(q => q.Proposta)
                .WithMany()
                .HasForeignKey(q => q.IdProposta);
            // The inverse collection makes these rows reachable from
            // AnaliseSureg.HistoricosDaCapacidadeDePagamento; the link is optional, so
            // IdAnaliseSureg may be null.
            HasOptional(q => q.AnaliseSureg)
                .WithMany(q => q.HistoricosDaCapacidadeDePagamento)
                .HasForeignKey(q => q.IdAnaliseSureg);
            HasRequired(q => q.HistoricoAnaliseSureg)
                .WithMany()
                .HasForeignKey(q => q.IdHistoricoAnaliseSureg);
        }
    }
}
