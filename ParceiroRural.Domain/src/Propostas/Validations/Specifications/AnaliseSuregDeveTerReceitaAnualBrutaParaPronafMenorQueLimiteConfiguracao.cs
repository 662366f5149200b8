/*
 * Rejects a PRONAF loan whose SUREG analysis has a gross annual revenue above the configured limit
 * or left empty; non-PRONAF proposals and proposals without a SUREG analysis pass.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Configuracoes;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregDeveTerReceitaAnualBrutaParaPronafMenorQueLimiteConfiguracao : ISpecification
    {
        private readonly decimal _limite;
        private readonly Proposta _proposta;

        public AnaliseSuregDeveTerReceitaAnualBrutaParaPronafMenorQueLimiteConfiguracao(Proposta proposta, IConfiguracoes configuracoes)
        {
            _proposta = proposta;
            _limite = configuracoes.LimiteDeReceitaAnualBrutaParaPronaf;
        }

        public bool IsSatisfiedBy()
        {
            if (!_proposta.TipoDeEmprestimo.Pronaf)
                return true;
            if (_proposta.AnaliseSureg == null)
                return true;
            // A null revenue fails: the lifted comparison with null is false, and HasValue is
            // false too. With a limit of 100000, 100000 passes and 100000.01 fails.
            return _proposta.AnaliseSureg.ReceitaAnualBruta <= _limite && _proposta.AnaliseSureg.ReceitaAnualBruta.HasValue;
        }

        public string ErrorMessage()
        {
            return $"RAB para PRONAF não pode ser superior a {_limite:c2}";
        }
    }
}
