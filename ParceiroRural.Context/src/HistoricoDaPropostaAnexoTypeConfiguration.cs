/*
 * Maps HistoricoDaPropostaAnexo to the HistoricoPropostaAnexo table as a join between a proposal
 * history and an Anexo, both required.
 */
namespace ParceiroRural.Context.Types
{
    using System.Data.Entity.ModelConfiguration;
    using ParceiroRural.Domain.Historicos;

    internal sealed class HistoricoDaPropostaAnexoTypeConfiguration : EntityTypeConfiguration<HistoricoDaPropostaAnexo>
    {
        public HistoricoDaPropostaAnexoTypeConfiguration()
        {
            ToTable("HistoricoPropostaAnexo");
            HasKey(q => q.Id);
            HasRequired(q => q.HistoricoDaProposta)
                .WithMany()
                .HasForeignKey(q => q.IdHistoricoProposta);
            // The inverse collection lets an Anexo list its HistoricosDaProposta; the
            // proposal-history side has no such collection.
            HasRequired(q => q.Anexo)
                .WithMany(q => q.HistoricosDaProposta)
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
