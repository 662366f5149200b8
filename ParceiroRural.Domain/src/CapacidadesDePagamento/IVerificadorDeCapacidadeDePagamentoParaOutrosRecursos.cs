namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    /// <summary>
    /// Payment-capacity verifier for other resources (Outros); the factory picks it by the loan type's resource.
    /// </summary>
    public interface IVerificadorDeCapacidadeDePagamentoParaOutrosRecursos : IVerificadorDeCapacidadeDePagamento
    {
    }
}
