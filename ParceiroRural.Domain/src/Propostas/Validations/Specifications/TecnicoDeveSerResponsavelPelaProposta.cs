/*
 * Requires that the given user is the technician assigned to the proposal, by comparing the user's
 * Id with the proposal's IdTecnicoAgronomo.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class TecnicoDeveSerResponsavelPelaProposta : ISpecification
    {
        private readonly Usuario _usuario;
        private readonly Proposta _proposta;

        public TecnicoDeveSerResponsavelPelaProposta(Usuario usuario, Proposta proposta)
        {
            _usuario = usuario;
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Compares ids only; the user's role is not checked here.
            return _usuario.Id == _proposta.IdTecnicoAgronomo;            
        }

        public string ErrorMessage()
        {
            return "Você não é o técnico dessa proposta";
        }
    }
}
