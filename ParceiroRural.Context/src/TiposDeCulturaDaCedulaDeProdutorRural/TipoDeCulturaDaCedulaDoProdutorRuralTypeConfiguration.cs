/*
 * Maps crop types by Id, with Nome capped at 200, an optional UnidadeDeMedida, and a many-to-many
 * set of permitted animal types stored in a join table.
 */
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class TipoDeCulturaDaCedulaDoProdutorRuralTypeConfiguration
        : EntityTypeConfiguration<TipoDeCulturaDaCedulaDoProdutorRural>
    {
        public TipoDeCulturaDaCedulaDoProdutorRuralTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            this.Property(q => q.Nome)
                .HasMaxLength(200);

            this.HasOptional(q => q.UnidadeDeMedida)
                .WithMany()
                .HasForeignKey(q => q.IdUnidadeDeMedida);

            // The join table holds one row per crop and animal pair: IdTipoDeCultura points to
            // this entity and IdTipoDeAnimal to the animal type.
            HasMany(q => q.TiposDeAnimaisPermitidos)
                .WithMany(q => q.TiposDeCultura)
                .Map(q =>
                {
                    q.ToTable("TipoDeCulturaDaCedulaDoProdutorRuralTipoDeAnimal");
                    q.MapLeftKey("IdTipoDeCultura");
                    q.MapRightKey("IdTipoDeAnimal");
                });
        }
    }
}
