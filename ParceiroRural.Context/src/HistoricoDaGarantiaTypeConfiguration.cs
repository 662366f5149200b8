/*
 * Maps HistoricoDaGarantia to the HistoricoGarantia table, keyed by Id, with each row required to
 * reference a proposal history through IdHistoricoProposta.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Historicos;

    internal sealed class HistoricoDaGarantiaTypeConfiguration : EntityTypeConfiguration<HistoricoDaGarantia>
    {
        public HistoricoDaGarantiaTypeConfiguration()
        {
            ToTable("HistoricoGarantia");
            HasKey(q => q.Id);
            HasRequired(q => q.HistoricoDaProposta)
                .WithMany()
                .HasForeignKey(q => q.IdHistoricoProposta);
        }
    }
}
