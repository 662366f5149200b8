/*
 * A specification that passes only when a pre-proposal was supplied, that is, when the reference
 * is not null.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Lojistas.Validations.Specifications
{
    public sealed class PrePropostaDoLojistaDeveExistir : ISpecification
    {
        private readonly PrePropostaDoLojista _prePropostaDoLojista;

        public PrePropostaDoLojistaDeveExistir(PrePropostaDoLojista prePropostaDoLojista)
        {
            _prePropostaDoLojista = prePropostaDoLojista;
        }

        public bool IsSatisfiedBy()
        {
            return _prePropostaDoLojista != null;
        }

        public string ErrorMessage()
        {
            return "A pré proposta não existe";
        }
    }
}
