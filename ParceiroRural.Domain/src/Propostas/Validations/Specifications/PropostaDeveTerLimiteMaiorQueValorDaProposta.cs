/*
 * Tests the proposal against either its payment capacity or its pre-approved limit.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class PropostaDeveTerLimiteMaiorQueValorDaProposta : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaDeveTerLimiteMaiorQueValorDaProposta(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Because && binds tighter than ||, this passes when CapacidadeDePagamento exists with
            // Possui true. It also passes when PreAprovado exists and ValorDisponivelNoLimitador
            // is at least Valor; for example, 10000 available passes a Valor of 10000 and fails
            // 12000.
            return _proposta.CapacidadeDePagamento != null && _proposta.CapacidadeDePagamento.Possui ||
                _proposta.PreAprovado != null && _proposta.PreAprovado.ValorDisponivelNoLimitador >= _proposta.Valor;
        }

        public string ErrorMessage()
        {
            return "O valor do limite deve ser maior que o valor da proposta";
        }
    }
}
