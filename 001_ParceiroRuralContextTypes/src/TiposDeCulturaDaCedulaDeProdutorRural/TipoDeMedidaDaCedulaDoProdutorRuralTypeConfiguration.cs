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

            // This side declares the crop type's unit as required, while the crop type
            // configuration declares it optional; the two must agree for the model to build.
            this.HasMany(q => q.TiposDeCulturaDasCedulasDoProdutorRural)
                .WithRequired(q => q.UnidadeDeMedida)
                .HasForeignKey(q => q.IdUnidadeDeMedida);

            // Unit names are mandatory and limited to 30 characters.
            this.Property(q => q.Nome)
                .HasMaxLength(30)
                .IsRequired();
        }
    }
}
