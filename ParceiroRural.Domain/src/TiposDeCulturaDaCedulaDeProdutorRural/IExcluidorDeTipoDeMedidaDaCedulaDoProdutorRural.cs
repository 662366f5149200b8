/*
 * Deletes a TipoDeMedidaDaCedulaDoProdutorRural that is passed as the entity itself, not as an id.
 */
namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public interface IExcluidorDeTipoDeMedidaDaCedulaDoProdutorRural
    {
        void Excluir(TipoDeMedidaDaCedulaDoProdutorRural tipoDeMedida);
    }
}
