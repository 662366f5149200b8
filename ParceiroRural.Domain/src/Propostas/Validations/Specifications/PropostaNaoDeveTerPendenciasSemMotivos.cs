/*
 * Fails if any attachment pending item has a null, empty or whitespace-only reason. A proposal
 * with no pending items passes.
 */
using IronBug.DomainValidation;
using System.Linq;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaNaoDeveTerPendenciasSemMotivos : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaNaoDeveTerPendenciasSemMotivos(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Any() stops at the first pending item without a reason.
            return !_proposta.PendenciasDeAnexos.Any(p => string.IsNullOrWhiteSpace(p.Motivo));
        }

        public string ErrorMessage()
        {
            return "Preencha o motivo dos anexos pendentes";
        }
    }
}
