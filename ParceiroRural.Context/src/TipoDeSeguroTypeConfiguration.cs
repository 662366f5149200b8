/*
 * Insurance types are keyed by Id, with Nome capped at 50 characters. Sureg analyses may reference
 * one through a nullable IdTipoDeSeguro, or none.
 */
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeSeguroTypeConfiguration : EntityTypeConfiguration<TipoDeSeguro> {
        public TipoDeSeguroTypeConfiguration() {
            HasKey(q => q.Id);
            Property(q => q.Nome).HasMaxLength(50);
            
            HasMany(q => q.AnalisesSureg).WithOptional().HasForeignKey(q => q.IdTipoDeSeguro);
        }
    }
}
