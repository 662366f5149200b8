/*
 * Passes when the proposal reports that the given user is its technician/agronomist, delegating
 * the comparison to the proposal's EhTecnicoDaProposta method.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaUsuarioDeveSerTecnicoAgronomo : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly Usuario _usuario;

        public PropostaUsuarioDeveSerTecnicoAgronomo(Proposta proposta, Usuario usuario)
        {
            _proposta = proposta;
            _usuario = usuario;
        }

        public bool IsSatisfiedBy()
        {
            // Which user fields are compared is decided by the proposal's method, not here.
            return _proposta.EhTecnicoDaProposta(_usuario);
        }

        public string ErrorMessage()
        {
            return "Você não é o técnico/agrônomo desta proposta";
        }
    }
}
