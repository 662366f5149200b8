using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class TipoDeMedidaDaCedulaDoProdutorRuralTypeConfiguration
        : EntityTypeConfiguration<TipoDeMedidaDaCedulaDoProdutorRural>
    {
        public TipoDeMedidaDaCedulaDoProdutorRuralTypeConfiguration()
        {
            this.ToTable("TipoDeMedidaDaCedulaDoProdutorRural");
            this.HasKey(q => q.Id);

            // Optional, as the crop type configuration declares it (IdUnidadeDeMedida is nullable):
            // a crop type may have no unit of measure.
            this.HasMany(q => q.TiposDeCulturaDasCedulasDoProdutorRural)
                .WithOptional(q => q.UnidadeDeMedida)
                .HasForeignKey(q => q.IdUnidadeDeMedida);

            // Unit names are mandatory and limited to 30 characters.
            this.Property(q => q.Nome)
                .HasMaxLength(30)
                .IsRequired();
        }
    }
}
