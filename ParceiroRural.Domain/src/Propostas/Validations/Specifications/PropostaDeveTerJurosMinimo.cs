/*
 * Enforces the loan type's minimum interest only when that loan type allows free interest. Any
 * other loan type passes without looking at the rate.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerJurosMinimo : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerJurosMinimo(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta.TipoDeEmprestimo.JurosLivre)
            {
                // The bound is inclusive. For example, with a minimum of 1.5, a rate of exactly
                // 1.5 passes and 1.49 fails.
                return _proposta.Juros >= _proposta.TipoDeEmprestimo.JurosMinimo;
            }
            return true;
        }

        public string ErrorMessage()
        {
            return "O juros aplicado para essa proposta está abaixo do permitido";
        }
    }
}
