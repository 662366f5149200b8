/*
 * Maps an attachment recorded in an AnaliseSureg history row; both the history row and the Anexo
 * are required.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class HistoricoAnaliseSuregAnexoTypeConfiguration : EntityTypeConfiguration<HistoricoAnaliseSuregAnexo>
    {
        public HistoricoAnaliseSuregAnexoTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.HistoricoAnaliseSureg).WithMany().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
            // The named inverse lets an Anexo reach the history rows that cite it.
            HasRequired(q => q.Anexo).WithMany(q => q.HistoricosDaAnaliseSureg).HasForeignKey(q => q.IdAnexo);
        }
    }
}
