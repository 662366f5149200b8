/*
 * Deletes a TipoDeCulturaDaCedulaDoProdutorRural that is passed as the entity itself, not as an
 * id.
 */
namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public interface IExcluidorDeTipoDeCulturaDaCedulaDoProdutorRural
    {
        void Excluir(TipoDeCulturaDaCedulaDoProdutorRural tipoDeCultura);
    }
}
