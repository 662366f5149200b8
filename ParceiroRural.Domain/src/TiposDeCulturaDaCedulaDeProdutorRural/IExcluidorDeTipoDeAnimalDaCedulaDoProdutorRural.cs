/*
 * Deletes a TipoDeAnimalDaCedulaDoProdutorRural that is passed as the entity itself, not as an id.
 */
namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public interface IExcluidorDeTipoDeAnimalDaCedulaDoProdutorRural
    {
        void Excluir(TipoDeAnimalDaCedulaDoProdutorRural tipoDeAnimal);
    }
}
