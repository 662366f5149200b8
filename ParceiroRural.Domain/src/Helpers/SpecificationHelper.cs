using IronBug.DomainValidation;
using ParceiroRural.Domain.Propostas.Validations.Specifications;

namespace ParceiroRural.Domain.Helpers
{
    public static class SpecificationHelper
    {
        /// <summary>
        /// The same rule, reporting the given message instead of its own when it fails.
        /// </summary>
        public static ISpecification ComMensagem(this ISpecification especificacao, string mensagem)
            => new DecoradorDeMensagemDeEspecificacao(especificacao, () => mensagem);
    }
}
