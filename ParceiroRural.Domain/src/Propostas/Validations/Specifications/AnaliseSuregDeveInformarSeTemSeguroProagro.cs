/*
 * Requires a yes-or-no answer on Proagro insurance, but only when the asset is marked as
 * insurable.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveInformarSeTemSeguroProagro : ISpecification
	{
		private readonly Proposta _proposta;

		public AnaliseSuregDeveInformarSeTemSeguroProagro(Proposta proposta)
		{
			_proposta = proposta;
		}

		public bool IsSatisfiedBy()
		{
			var analise = _proposta.AnaliseSureg;

			// A proposal with no Sureg analysis fails.
			if (analise == null)
				return false;

			// For an insurable asset, either true or false satisfies the rule; only a null answer
			// fails.
			if (analise.BemPassivelDeSeguro == PassivelDeSeguro.Sim)
				return analise.TemSeguroProagro != null;

			return true;
		}

		public string ErrorMessage()
		{
			return "É necessário informar se tem seguro proagro";
		}
	}
}
