/*
 * Decides whether a proposal's payment capacity allows submission for analysis. A proposal passes
 * outright when it has no capacity data, is pre-approved or has the Comercializacao resource type.
 * Otherwise a factory builds a verifier for the capacity data and its Verificar result decides; a
 * null verifier passes.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.CapacidadesDePagamento;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class PropostaDeveTerCapacidadeDePagamento : ISpecification
    {
        private readonly Proposta _proposta;
        private readonly IFabricaDeVerificadorDeCapacidadeDePagamento _fabricaDeVerificadorDeCapacidadeDePagamento;
        /// <summary>
        /// Set only inside IsSatisfiedBy after the early exits, so ErrorMessage must follow an
        /// IsSatisfiedBy call that reached Verificar.
        /// </summary>
        private IVerificadorDeCapacidadeDePagamento _verificador;

        public PropostaDeveTerCapacidadeDePagamento(Proposta proposta, IFabricaDeVerificadorDeCapacidadeDePagamento fabricaDeVerificadorDeCapacidadeDePagamento)
        {
            _proposta = proposta;
            _fabricaDeVerificadorDeCapacidadeDePagamento = fabricaDeVerificadorDeCapacidadeDePagamento;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta.CapacidadeDePagamento == null)
                return true;
            // A missing pre-approval counts as not approved.
            var propostaPreAprovada = _proposta.PreAprovado?.Aprovado ?? false;
            var consideracaoCrc = _proposta.TipoDeEmprestimo.TipoDeRecurso == Gerais.Enums.TipoDeRecurso.Comercializacao;
            if (propostaPreAprovada || consideracaoCrc)
                return true;
            _verificador =  _fabricaDeVerificadorDeCapacidadeDePagamento.Criar(_proposta.CapacidadeDePagamento);
            if (_verificador == null)
                return true;
            return _verificador.Verificar();
        }

        public string ErrorMessage()
        {
            return $"{string.Join("<br/>", _verificador.Mensagens)}" + "NÃO será possível submeter para análise";
        }
    }
}
