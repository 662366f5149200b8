/*
 * Rule that a proposal lists at least one technical-analysis registry. An empty collection fails
 * it with the message below, and the proposal is read only when IsSatisfiedBy runs.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas;
using System.Linq;

namespace ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications
{
    public sealed class DeveTerMatriculas : ISpecification
    {
        private readonly Proposta _proposta;
        public DeveTerMatriculas( Proposta proposta )
        {
            _proposta = proposta;
        }
        public bool IsSatisfiedBy()
        {
            return _proposta.AnalisesTecnicaMatriculas.Any();
        }

        public string ErrorMessage()
        {
            return "É necessário adicionar pelo menos uma matrícula";
        }
    }
}
