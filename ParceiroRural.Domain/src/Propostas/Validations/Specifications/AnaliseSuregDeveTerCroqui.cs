/*
 * Requires a croqui code on the Sureg analysis for loan types that can be automated.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    sealed class AnaliseSuregDeveTerCroqui : ISpecification
    {
        private readonly Proposta _proposta;

        public AnaliseSuregDeveTerCroqui(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            // Other loan types pass without reading the analysis. For automatable loan types the
            // analysis must exist, because CodigoDoCroqui is read from it.
            if (!_proposta.TipoDeEmprestimo.PodeAutomatizar)
                return true;

            return _proposta.AnaliseSureg.CodigoDoCroqui.HasValue;
        }

        public string ErrorMessage()
        {
            return "O código do croqui é obrigatório para essa proposta";
        }
    }
}
