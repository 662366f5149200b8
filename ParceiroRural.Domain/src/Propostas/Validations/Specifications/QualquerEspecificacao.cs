/*
 * Combines specifications with logical OR: it passes when any one passes, stopping at the first
 * that does. With no specifications it fails.
 */
using IronBug.DomainValidation;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class QualquerEspecificacao : ISpecification
    {
        private readonly ISpecification[] _especificacoes;

        public QualquerEspecificacao(params ISpecification[] especificacoes)
        {
            _especificacoes = especificacoes;
        }

        public bool IsSatisfiedBy()
        {
            return _especificacoes.Any(e => e.IsSatisfiedBy());
        }

        public string ErrorMessage()
        {
            // Joins every inner message on new lines, including messages of specifications that
            // may have passed.
            return string.Join("\n", _especificacoes.Select(e => e.ErrorMessage()));
        }
    }
}
