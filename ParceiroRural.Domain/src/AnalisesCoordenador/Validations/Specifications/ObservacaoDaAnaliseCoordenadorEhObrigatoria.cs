/*
 * Specification that fails when the coordinator analysis observation is null, empty or whitespace
 * only, reporting a message that asks for an observation before returning the proposal.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.AnalisesCoordenador.Validations.Specifications
{
    internal sealed class ObservacaoDaAnaliseCoordenadorEhObrigatoria : ISpecification
    {
        private readonly AnalisesSureg.AnaliseCoordenador _analiseCoordenador;

        public ObservacaoDaAnaliseCoordenadorEhObrigatoria(AnalisesSureg.AnaliseCoordenador analiseCoordenador)
        {
            _analiseCoordenador = analiseCoordenador;
        }

        /// <summary>
        /// A value of "   " fails here, since whitespace-only text counts as missing.
        /// </summary>
        public bool IsSatisfiedBy() => string.IsNullOrWhiteSpace(_analiseCoordenador.Observacao) == false;

        public string ErrorMessage() => "Você deve preencher a observação para devolver a proposta para a sede";
    }
}
