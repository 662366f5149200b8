/*
 * Maps an AnaliseSureg history row: it needs its analysis, may point to a proposal history row,
 * and is the parent of attachment, coordinator and capacity history.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.AnalisesSureg
{
    internal sealed class HistoricoAnaliseSuregTypeConfiguration : EntityTypeConfiguration<HistoricoAnaliseSureg>
    {
        public HistoricoAnaliseSuregTypeConfiguration()
        {
            HasKey(q => q.Id);

            HasRequired(q => q.AnaliseSureg).WithMany().HasForeignKey(q => q.IdAnaliseSureg);
            HasOptional(q => q.HistoricoDaProposta).WithMany().HasForeignKey(q => q.IdHistoricoProposta);
            HasMany(q => q.HistoricosAnaliseSuregAnexo).WithRequired().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
            // Coordinator analyses and capacity history may leave IdHistoricoAnaliseSureg null;
            // attachment and coordinator history rows may not.
            HasMany(q => q.AnalisesDoCoordenador).WithOptional().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
            HasMany(q => q.HistoricosAnaliseCoordenador).WithRequired().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
            HasMany(q => q.HistoricosDaCapacidadeDePagamento).WithOptional().HasForeignKey(q => q.IdHistoricoAnaliseSureg);
        }
    }
}
