/*
 * Rejects a PRONAMP loan whose SUREG analysis states a gross annual revenue above the configured
 * limit; non-PRONAMP proposals, proposals without a SUREG analysis and an unfilled revenue all
 * pass.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Configuracoes;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class AnaliseSuregDeveTerReceitaAnualBrutaParaPronampMenorQueLimiteConfiguracao : ISpecification
    {
        private readonly decimal _limite;
        private readonly Proposta _proposta;

        public AnaliseSuregDeveTerReceitaAnualBrutaParaPronampMenorQueLimiteConfiguracao(Proposta proposta, IConfiguracoes configuracoes)
        {
            _proposta = proposta;
            _limite = configuracoes.LimiteDeReceitaAnualBrutaParaPronamp;
        }

        public bool IsSatisfiedBy()
        {
            if (!_proposta.TipoDeEmprestimo.Pronamp)
                return true;

            if (_proposta.AnaliseSureg == null)
                return true;

            // Unlike the PRONAF check, an empty revenue is accepted here, so only a filled value
            // can fail.
            if (!_proposta.AnaliseSureg.ReceitaAnualBruta.HasValue)
                return true;

            // A value equal to the limit still passes; the limit is read once from the
            // configuration in the constructor.
            return _proposta.AnaliseSureg.ReceitaAnualBruta <= _limite && _proposta.AnaliseSureg.ReceitaAnualBruta.HasValue;
        }

        public string ErrorMessage()
        {
            return $"RAB para PRONAMP não pode ser superior a {_limite:c2}";
        }
    }
}
