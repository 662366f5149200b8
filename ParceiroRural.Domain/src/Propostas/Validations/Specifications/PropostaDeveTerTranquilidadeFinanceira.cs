/*
 * Satisfied only when a SeguroTranquilidadeFinanceira is selected on the proposal. Unlike the
 * SituacaoDoSeguro check, it ignores the crop type.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class PropostaDeveTerTranquilidadeFinanceira : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerTranquilidadeFinanceira(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.SeguroTranquilidadeFinanceira != null;
        }

        public string ErrorMessage()
        {
            return "É obrigatório selecionar o seguro tranquilidade financeira";
        }
    }
}
