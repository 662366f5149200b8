/*
 * Passes when a technician/agronomist is set on the proposal, meaning only that the reference is
 * not null. Who that person is does not matter here.
 */
using ParceiroRural.Domain.Helpers;
using IronBug.DomainValidation;


namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerTecnicoDefinido : ISpecification
    {
        private Proposta _proposta;

        public PropostaDeveTerTecnicoDefinido(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            return _proposta.TecnicoAgronomo != null;
        }

        public string ErrorMessage()
        {
            return "É necessário selecionar um técnico/agrônomo para a proposta";
        }
    }
}
