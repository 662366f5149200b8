/*
 * Requires the Sureg analysis to name the financed asset when that asset is marked as insurable.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveInformarOBemFinanciado : ISpecification
	{
		private readonly Proposta _proposta;

		public AnaliseSuregDeveInformarOBemFinanciado(Proposta proposta)
		{
			_proposta = proposta;
		}

		public bool IsSatisfiedBy()
		{
			var analise = _proposta.AnaliseSureg;

			// A proposal without a Sureg analysis fails outright.
			if (analise == null)
				return false;

			// Any insurability answer other than Sim, including NaoAnalisado, skips the
			// requirement.
			if (analise.BemPassivelDeSeguro != PassivelDeSeguro.Sim)
				return true;

			return !string.IsNullOrWhiteSpace(analise.BemFinanciado);
		}

		public string ErrorMessage()
		{
			return "É necessário informar o bem financiado";
		}
	}
}
