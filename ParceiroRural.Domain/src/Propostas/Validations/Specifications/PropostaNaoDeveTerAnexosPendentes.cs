/*
 * Blocks an action while the proposal has attachment pendencies that still need work.
 */
using System.Linq;
using IronBug.DomainValidation;
using ParceiroRural.Domain.PendenciasDeAnexo.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaNaoDeveTerAnexosPendentes : ISpecification
    {
        private readonly Proposta _proposta;

        public PropostaNaoDeveTerAnexosPendentes(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // A pendency counts when its status is SemAnexo or NaoAnalisado and its required
            // attachment is active; inactive requirements are ignored, and an empty list passes.
            return !_proposta.PendenciasDeAnexos
                .Select(q => new { q.Status, q.Anexo.AnexoNecessario.Ativo })
                .Any(p => (p.Status == StatusAnexoPendencia.SemAnexo || p.Status == StatusAnexoPendencia.NaoAnalisado) && p.Ativo);
        }

        public string ErrorMessage()
        {
            return "Essa proposta tem anexos pendentes, regularize antes de efetuar essa ação";
        }
    }
}
