/*
 * Limit types are keyed by Id, and Identificacao is stored with a 50-character maximum.
 */
using ParceiroRural.Domain.TiposDeLimite;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeLimiteTypeConfiguration : EntityTypeConfiguration<TipoDeLimite> {
        public TipoDeLimiteTypeConfiguration() {
            HasKey(q => q.Id);
            Property(q => q.Identificacao).HasMaxLength(50);
        }
    }
}
