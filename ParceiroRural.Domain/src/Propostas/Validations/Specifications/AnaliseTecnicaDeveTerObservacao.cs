/*
 * Requires the technical analysis to carry an observation before the proposal is sent back; null,
 * empty or whitespace-only text fails.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesTecnica;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseTecnicaDeveTerObservacao : ISpecification
    {
        private readonly AnaliseTecnica _analiseTecnica;

        public AnaliseTecnicaDeveTerObservacao(AnaliseTecnica analiseTecnica)
        {
            _analiseTecnica = analiseTecnica;
        }

        public bool IsSatisfiedBy()
        {
            return !string.IsNullOrWhiteSpace(_analiseTecnica.Observacao);
        }

        public string ErrorMessage()
        {
            return "Você deve preencher a observação para devolver a proposta para Gerente/Criador";
        }
    }
}
