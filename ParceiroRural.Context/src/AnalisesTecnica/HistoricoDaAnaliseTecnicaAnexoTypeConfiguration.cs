/*
 * Maps HistoricoDaAnaliseTecnicaAnexo onto the HistoricoAnaliseTecnicaAnexo table, linking one
 * history entry to one Anexo. Unlike the plain link rows, both principals expose collections of
 * these rows: Historico.Anexos and Anexo.HistoricosDaAnaliseTecnica.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal class HistoricoDaAnaliseTecnicaAnexoTypeConfiguration : EntityTypeConfiguration<HistoricoDaAnaliseTecnicaAnexo>
    {
        public HistoricoDaAnaliseTecnicaAnexoTypeConfiguration()
        {
            ToTable("HistoricoAnaliseTecnicaAnexo");

            HasKey(q => q.Id);

            // In code the property is named IdHistorico, but its column is
            // IdHistoricoAnaliseTecnica. HasForeignKey below names the property, so the
            // relationship uses the renamed column.
            Property(q => q.IdHistorico).HasColumnName("IdHistoricoAnaliseTecnica");

            // HistoricoDaAnaliseTecnica <=> HistoricoDaAnaliseTecnicaAnexo:
            // [ 1 <=> N ]
            HasRequired(q => q.Historico)
                .WithMany(q => q.Anexos)
                .HasForeignKey(q => q.IdHistorico);

            // Anexo <=> HistoricoDaAnaliseTecnicaAnexo:
            // [ 1 <=> N ]
            HasRequired(q => q.Anexo)
                .WithMany(q => q.HistoricosDaAnaliseTecnica)
                .HasForeignKey(q => q.IdAnexo);
        }
    }
}
