/*
 * Maps a coordinator-analysis history row, which needs its coordinator analysis, a collaborator
 * and an AnaliseSureg history row.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    public class HistoricoAnaliseCoordenadorTypeConfiguration : EntityTypeConfiguration<HistoricoAnaliseCoordenador>
    {
        public HistoricoAnaliseCoordenadorTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.AnaliseCoordenador).WithMany().HasForeignKey(q => q.IdAnaliseCoordenador);
            HasRequired(q => q.Colaborador).WithMany().HasForeignKey(q => q.IdColaborador);
            // Required here and in HistoricoAnaliseSureg's HistoricosAnaliseCoordenador mapping of
            // the same key.
            HasRequired(q => q.HistoricoAnaliseSureg).WithMany().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
        }
    }
}
