/*
 * Passes when there is no payment capacity, the BACEN reason is blank, the decision is no longer
 * NaoAnalisado, or EhPreAprovado returns true; the terms are tried in that order and stop at the
 * first true one.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class CapacidadeDePagamentoDeveTerValoresADesconsiderarInformados : ISpecification
    {
        private Proposta _proposta;

        public CapacidadeDePagamentoDeveTerValoresADesconsiderarInformados(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            var cp = _proposta.CapacidadeDePagamento;
            return cp == null ||
                   string.IsNullOrWhiteSpace(cp.MotivoDoValorADesconsiderarDoBacen) ||
                   cp.BacenDesconsideradoFoiAprovado != BacenDesconsideradoFoiAprovado.NaoAnalisado ||
                   _proposta.EhPreAprovado();
        }

        public string ErrorMessage()
        {
            return "É necessário informar se os valores a desconsiderar serão aprovados ou não";
        }
    }
}
