/*
 * Timeline has no single Id. Its key is the pair IdProposta plus Tipo, so a proposal can hold at
 * most one entry per Tipo.
 */
using ParceiroRural.Domain.Propostas;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TimelineTypeConfiguration : EntityTypeConfiguration<Timeline> {
        public TimelineTypeConfiguration() {

            HasKey(q => new { q.IdProposta, q.Tipo });
        }
    }
}
