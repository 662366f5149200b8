/*
 * Rule that the user is the agronomist technician assigned to the proposal. It compares
 * IdTecnicoAgronomo with the user's Id only when IsSatisfiedBy runs, and on a mismatch the
 * validator reports the message below.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.AnalisesTecnica.Validations.Specifications
{
    class UsuarioDeveSerResponsavelPelaAnaliseTecnica : ISpecification
    {
        private readonly Usuario _usuario;
        private readonly Proposta _proposta;

        /// <summary>
        /// Only stores the references, so changes made to the proposal or user before the check
        /// runs are what get compared.
        /// </summary>
        public UsuarioDeveSerResponsavelPelaAnaliseTecnica(Proposta proposta, Usuario usuario)
        {
            _usuario = usuario;
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // A missing proposal fails the rule; a null user throws instead of failing the rule.
            return _proposta != null && _proposta.IdTecnicoAgronomo == _usuario.Id;
        }

        public string ErrorMessage()
        {
            return "Você não é o responsável desta análise técnica";
        }
    }
}
