/*
 * Guarantee types go in table TipoGarantia. Every guarantee and every required-attachment row for
 * a guarantee type must reference one through IdTipoGarantia.
 */
using ParceiroRural.Domain.Gerais;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeGarantiaTypeConfiguration : EntityTypeConfiguration<TipoDeGarantia> {
        public TipoDeGarantiaTypeConfiguration() {
            ToTable("TipoGarantia");

            HasKey(q => q.Id);

            HasMany(q => q.Garantias).WithRequired().HasForeignKey(q => q.IdTipoGarantia);

            HasMany(q => q.AnexoNecessarioTiposDeGarantia).WithRequired().HasForeignKey(q => q.IdTipoGarantia);
        }
    }
}
