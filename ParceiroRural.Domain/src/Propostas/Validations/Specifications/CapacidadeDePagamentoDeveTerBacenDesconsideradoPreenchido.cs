/*
 * Requires a decision on the BACEN amounts to be ignored once a reason for ignoring them is given.
 * Without a payment capacity, with a blank reason or with a decision already taken, it passes.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.CapacidadesDePagamento.Enums;
using ParceiroRural.Domain.Helpers;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
    internal sealed class CapacidadeDePagamentoDeveTerBacenDesconsideradoPreenchido : ISpecification
    {
        private readonly Proposta _proposta;

        public CapacidadeDePagamentoDeveTerBacenDesconsideradoPreenchido(Proposta proposta)
        {
            _proposta = proposta;
        }

        public bool IsSatisfiedBy()
        {
            if (_proposta.CapacidadeDePagamento == null)
                return true;

            if (!string.IsNullOrWhiteSpace(_proposta.CapacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen) &&
                _proposta.CapacidadeDePagamento.BacenDesconsideradoFoiAprovado == BacenDesconsideradoFoiAprovado.NaoAnalisado)
                return _proposta.PreAprovado?.Aprovado ?? false;

            return true;
        }

        public string ErrorMessage()
        {
            return "É necessário informar se os valores a desconsiderar serão aprovados ou não";
        }
    }
}
