/*
 * Subcrop types are stored in table TipoSubcultura, keyed by Id. Each must belong to one crop type
 * through IdTipoCultura.
 */
using ParceiroRural.Domain.TiposDeCultura;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeSubculturaTypeConfiguration : EntityTypeConfiguration<TipoDeSubcultura> {
        public TipoDeSubculturaTypeConfiguration() {
            ToTable("TipoSubcultura");

            HasKey(q => q.Id);

            HasRequired(q => q.TipoDeCultura).WithMany().HasForeignKey(q => q.IdTipoCultura);
        }
    }
}
