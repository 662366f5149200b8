/*
 * Requires a measure quantity greater than zero only when both the culture id and the subculture
 * id are set. If either is absent, the check passes.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerUnidadeDeMedidaSeTiverCultura : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerUnidadeDeMedidaSeTiverCultura(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta.IdTipoSubcultura.HasValue && _proposta.IdTipoDeCultura.HasValue)
            {
                // Zero or a negative quantity fails.
                return _proposta.QuantidadeUnidadeMedida > 0;
            }

            return true;
        }

        public string ErrorMessage()
        {
            return "A proposta deve ter uma quantidade de medida maior que zero.";
        }
    }
}
