/*
 * Checks that a proposta's dossier can be finished. Every reviewed attachment opinion dated at or
 * after the latest history entry must be Aprovado.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Dossies.Enums;
using ParceiroRural.Domain.Propostas;
using System.Linq;

namespace ParceiroRural.Domain.Dossies.Validations.Specifications
{
    public sealed class TodosOsAnexosDevemEstarAprovados : ISpecification
    {
        private readonly Proposta _proposta;

        public TodosOsAnexosDevemEstarAprovados(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // First throws if the proposta has no Historicos. Opinions older than this entry are
            // ignored, and an empty filtered set satisfies All.
            var historico = _proposta.Historicos.OrderByDescending(q => q.Data).First();

            return _proposta.PareceresDoAnexoDoDossie
            .Where(q => q.Status.HasValue && q.Data >= historico.Data)
                .All(q => q.Status == StatusDoAnexoDoDossie.Aprovado);
        }

        public string ErrorMessage()
        {
            return "Todos os anexos devem estar aprovados antes de finalizar o dossiê";
        }
    }
}
