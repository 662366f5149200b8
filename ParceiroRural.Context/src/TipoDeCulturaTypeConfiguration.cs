/*
 * Stores crop types in table TipoCultura and sets up the relationships hanging off them. Subcrop
 * types, simplified renewals, exception codes, Proagro insurance and technology rows must each
 * reference one crop type. Proposals may reference one or none.
 */
using ParceiroRural.Domain.TiposDeCultura;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types {
    internal sealed class TipoDeCulturaTypeConfiguration : EntityTypeConfiguration<TipoDeCultura> {
        public TipoDeCulturaTypeConfiguration() {
            ToTable("TipoCultura");

            HasKey(q => q.Id);

            HasMany(q => q.TiposDeSubcultura).WithRequired().HasForeignKey(q => q.IdTipoCultura);

            // Production systems link to crop types many-to-many through table
            // CulturaSistemaDeProducao. The left key is this crop type and the right key is the
            // production system, so each pair is one row.
            HasMany(q => q.SistemasDeProducao).WithMany(q => q.TiposDeCultura)
                .Map(c => {
                    c.MapLeftKey("IdTipoCultura");
                    c.MapRightKey("IdSistemaDeProducao");
                    c.ToTable("CulturaSistemaDeProducao");
                });
            // WithOptional makes IdTipoDeCultura nullable on proposals, so a proposal can be saved
            // without a crop type.
            HasMany(q => q.Propostas).WithOptional().HasForeignKey(q => q.IdTipoDeCultura);

            HasMany(q => q.RenovacoesSimplificadas).WithRequired().HasForeignKey(q => q.IdTipoDeCultura);

            HasMany(q => q.CodigosDeExcecaoPelaCultura).WithRequired().HasForeignKey(q => q.IdTipoDeCultura);

            HasMany(q => q.SegurosProagro).WithRequired().HasForeignKey(q => q.IdTipoDeCultura);

            HasMany(q => q.TecnologiasDoTipoDeCultura).WithRequired().HasForeignKey(q => q.IdTipoCultura);
        }
    }
}
