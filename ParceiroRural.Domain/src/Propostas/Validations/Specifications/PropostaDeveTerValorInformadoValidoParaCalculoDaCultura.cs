/*
 * Caps the proposal value at the subculture's unit value times the measure quantity, rounded to
 * two decimals. Proposals without a subculture pass.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;
using System;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerValorInformadoValidoParaCalculoDaCultura : ISpecification
    {
        private readonly Proposta _proposta;
        /// <summary>
        /// Holds the last computed cap for ErrorMessage. It stays zero until IsSatisfiedBy runs
        /// with a subculture present.
        /// </summary>
        private decimal _valorMaximoPermitido;

        public PropostaDeveTerValorInformadoValidoParaCalculoDaCultura(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta.TipoDeSubcultura != null)
            {
                // For example, a unit value of 150.333 times a quantity of 2 gives 300.666,
                // rounded to 300.67. Math.Round uses banker's rounding by default.
                _valorMaximoPermitido = Math.Round(_proposta.TipoDeSubcultura.Valor * _proposta.QuantidadeUnidadeMedida, 2);

                // The cap is inclusive: a value exactly equal to it passes.
                if (_proposta.Valor > _valorMaximoPermitido)
                {
                    return false;
                }
            }

            return true;
        }

        public string ErrorMessage()
        {
            // The cap is formatted as currency in the current culture.
            return $"Valor proposto ultrapassa o máximo permitido {_valorMaximoPermitido:c}";
        }
    }
}
