/*
 * Factory building a verifier for a given payment-capacity object.
 */
namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    public interface IFabricaDeVerificadorDeCapacidadeDePagamento
    {
        IVerificadorDeCapacidadeDePagamento Criar(CapacidadeDePagamento capacidadeDePagamento);
    }
}
