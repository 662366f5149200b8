/*
 * Maps HistoricoDaAnaliseTecnicaMatricula onto the HistoricoAnaliseTecnicaMatricula table and
 * renames several columns. Each row is tied to one required history entry, and that entry's
 * Matriculas collection lists it.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesTecnica
{
    internal class HistoricoDaAnaliseTecnicaMatriculaTypeConfiguration : EntityTypeConfiguration<HistoricoDaAnaliseTecnicaMatricula>
    {
        public HistoricoDaAnaliseTecnicaMatriculaTypeConfiguration()
        {
            ToTable("HistoricoAnaliseTecnicaMatricula");

            HasKey(q => q.Id);

            Property(q => q.IdHistorico).HasColumnName("IdHistoricoAnaliseTecnica");

            // Only the column names change here. Code and LINQ queries keep using
            // NumeroDaMatricula, DescricaoDoOficio and DataDeCriacao.
            Property(q => q.NumeroDaMatricula).HasColumnName("NumeroMatricula");
            Property(q => q.DescricaoDoOficio).HasColumnName("OficioDescricao");
            Property(q => q.DataDeCriacao).HasColumnName("DataCriacao");

            // Because the relationship is required, IdHistorico (column IdHistoricoAnaliseTecnica)
            // cannot be null.
            HasRequired(q => q.Historico)
                .WithMany(q => q.Matriculas)
                .HasForeignKey(q => q.IdHistorico);
        }
    }
}
