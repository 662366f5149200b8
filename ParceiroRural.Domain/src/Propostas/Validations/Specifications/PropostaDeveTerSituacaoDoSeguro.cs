/*
 * Requires a SituacaoDoSeguro, but only for agricultural crop types.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public class PropostaDeveTerSituacaoDoSeguro : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerSituacaoDoSeguro(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // A non-agricultural TipoDeCultura passes at once, so only agricultural proposals can
            // fail for a null SituacaoDoSeguro.
            if (!_proposta.TipoDeCultura.Agricola) return true;

            return _proposta.SituacaoDoSeguro != null;
        }

        public string ErrorMessage()
        {
            return "É obrigatório selecionar a situação do seguro";
        }
    }
}
