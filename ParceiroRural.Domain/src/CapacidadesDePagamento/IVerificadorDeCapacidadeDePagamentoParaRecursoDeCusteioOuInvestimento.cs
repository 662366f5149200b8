namespace ParceiroRural.Domain.CapacidadesDePagamento
{
    /// <summary>
    /// Payment-capacity verifier for custeio or investimento resources; the factory picks it by the loan type's resource.
    /// </summary>
    public interface IVerificadorDeCapacidadeDePagamentoParaRecursoDeCusteioOuInvestimento : IVerificadorDeCapacidadeDePagamento
    {
    }
}
