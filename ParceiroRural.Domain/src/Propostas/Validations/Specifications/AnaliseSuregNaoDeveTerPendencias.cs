/*
 * Blocks returning a proposal while it still has any attachment pendency; an empty
 * PendenciasDeAnexos collection passes.
 */
using System.Linq;
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregNaoDeveTerPendencias : ISpecification
    {
        private readonly Proposta _proposta;

        public AnaliseSuregNaoDeveTerPendencias(Proposta proposta)
        {
            _proposta = proposta;
        }


        public bool IsSatisfiedBy()
        {
            return !_proposta.PendenciasDeAnexos.Any();
        }

        public string ErrorMessage()
        {
            return "Você não pode devolver a proposta com anexos pendentes";
        }
    }
}
