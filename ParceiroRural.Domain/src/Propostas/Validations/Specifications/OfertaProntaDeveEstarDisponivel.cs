/*
 * Passes when the proposal has at least one ready offer that is not historical and has no request
 * date. A null proposal, or one with no such offer, fails.
 */
using IronBug.DomainValidation;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    public sealed class OfertaProntaDeveEstarDisponivel : ISpecification
    {
        private readonly Proposta _proposta;

        public OfertaProntaDeveEstarDisponivel(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta != null)
            {
                // The projection keeps only the two properties the test needs. An empty offer list
                // gives false.
                return _proposta.OfertasProntas
                    .Select(q => new { q.Historico, q.DataDaSolicitacao })
                    .Any(q => !q.Historico && !q.DataDaSolicitacao.HasValue);
            }

            return false;
        }

        public string ErrorMessage()
        {
            return "Oferta pronta não está disponível";
        }
    }
}
