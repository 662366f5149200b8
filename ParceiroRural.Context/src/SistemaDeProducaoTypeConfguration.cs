/*
 * Configures the production-system entity: Id is its primary key and Nome is limited to 50
 * characters.
 */
using System.Data.Entity.ModelConfiguration;
using ParceiroRural.Domain.SistemasDeProducao;

namespace ParceiroRural.Context.Types {
    internal sealed class SistemaDeProducaoTypeConfguration : EntityTypeConfiguration<SistemaDeProducao> {
        public SistemaDeProducaoTypeConfguration() {
            HasKey(q => q.Id);

            Property(q => q.Nome).HasMaxLength(50);
        }
    }
}
