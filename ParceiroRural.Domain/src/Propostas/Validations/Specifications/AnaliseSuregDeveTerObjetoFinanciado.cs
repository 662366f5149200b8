/*
 * Requires the Sureg analysis to state the financed object.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    sealed class AnaliseSuregDeveTerObjetoFinanciado : ISpecification
    {
        private AnaliseSureg _analise;

        public AnaliseSuregDeveTerObjetoFinanciado(AnaliseSureg analise)
        {
            _analise = analise;
        }

        public bool IsSatisfiedBy()
        {
            // Null, empty and whitespace-only text all fail. The analysis itself must not be null.
            return !string.IsNullOrWhiteSpace(_analise.ObjetoFinanciado);
        }

        public string ErrorMessage()
        {
            return "É necessário informar o objeto financiado";
        }
    }
}
