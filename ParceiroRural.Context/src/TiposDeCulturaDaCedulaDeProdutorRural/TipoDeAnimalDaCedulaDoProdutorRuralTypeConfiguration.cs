/*
 * Maps the animal type lookup by Id with Nome limited to 200 characters.
 */
using ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural;
using System.Data.Entity.ModelConfiguration;

namespace ParceiroRural.Context.Types.TiposDeCulturaDaCedulaDeProdutorRural
{
    internal sealed class TipoDeAnimalDaCedulaDoProdutorRuralTypeConfiguration
        : EntityTypeConfiguration<TipoDeAnimalDaCedulaDoProdutorRural>
    {
        public TipoDeAnimalDaCedulaDoProdutorRuralTypeConfiguration()
        {
            this.HasKey(q => q.Id);

            // Crop types link to these rows through a join table declared in the crop type
            // configuration.
            this.Property(q => q.Nome)
                .HasMaxLength(200);
        }
    }
}
