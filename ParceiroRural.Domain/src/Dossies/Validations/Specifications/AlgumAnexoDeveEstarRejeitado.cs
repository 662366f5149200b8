/*
 * Checks whether a proposta's dossier can be sent back. It requires that at least one attachment
 * opinion is Rejeitado and that every opinion has been reviewed.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Dossies.Enums;
using ParceiroRural.Domain.Propostas;
using System.Linq;

namespace ParceiroRural.Domain.Dossies.Validations.Specifications
{
    public sealed class AlgumAnexoDeveEstarRejeitado : ISpecification
    {
        private readonly Proposta _proposta;

        public AlgumAnexoDeveEstarRejeitado(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // For example, statuses {Aprovado, Rejeitado} pass, {Rejeitado, null} fail, and
            // {Aprovado, Aprovado} fail because nothing is rejected.
            if (_proposta.PareceresDoAnexoDoDossie.Any(q => q.Status == StatusDoAnexoDoDossie.Rejeitado))
            {
                return _proposta.PareceresDoAnexoDoDossie.All(q => q.Status != null && q.Status != StatusDoAnexoDoDossie.NaoAnalisado);
            }

            return false;
        }

        public string ErrorMessage()
        {
            return "Para devolver o dossiê é necessário que todos os arquivos sejam conferidos";
        }
    }
}
