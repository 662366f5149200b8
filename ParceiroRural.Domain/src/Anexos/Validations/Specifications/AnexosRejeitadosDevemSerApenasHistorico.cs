/*
 * Fails when the proposal has a dossier attachment opinion with status Rejeitado whose attachment
 * has no IdAnexo, so that a rejected attachment is still current rather than historical.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Dossies.Enums;
using ParceiroRural.Domain.Propostas;
using System.Linq;

namespace ParceiroRural.Domain.Anexos.Validations.Specifications
{
    public sealed class AnexosRejeitadosDevemSerApenasHistorico : ISpecification
    {
        #region Fields
        private readonly Proposta _proposta;
        #endregion Fields

        #region Constructors
        public AnexosRejeitadosDevemSerApenasHistorico(Proposta proposta)
        {
            _proposta = proposta;
        }
        #endregion Constructors

        #region Methods
        public bool IsSatisfiedBy()
        {
            // Reads q.Anexo for each rejected opinion, so those PareceresDoAnexoDoDossie entries
            // need their Anexo loaded.
            return !_proposta.PareceresDoAnexoDoDossie.Any(q => q.Status == StatusDoAnexoDoDossie.Rejeitado && !q.Anexo.IdAnexo.HasValue);
        }

        public string ErrorMessage()
        {
            return "Existem anexos rejeitados";
        }
        #endregion Methods
    }
}
