/*
 * Wraps another specification: the satisfaction test is delegated to it unchanged, and its error
 * message is replaced by the supplied function's result. The function runs on each ErrorMessage
 * call, so the text reflects state at that moment.
 */
using IronBug.DomainValidation;
using System;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class DecoradorDeMensagemDeEspecificacao : ISpecification
    {
        private readonly ISpecification _especificacao;
        private readonly Func<string> _mensagemDeErro;

        public DecoradorDeMensagemDeEspecificacao(ISpecification especificacao, Func<string> mensagemDeErro)
        {
            _especificacao = especificacao;
            _mensagemDeErro = mensagemDeErro;
        }

        public bool IsSatisfiedBy() => _especificacao.IsSatisfiedBy();

        public string ErrorMessage() => _mensagemDeErro();
    }
}
