/*
 * Requires the given Sureg analysis to have its insurability answered. Unlike the proposal-based
 * variant, this class receives the analysis directly.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	class AnaliseSuregDeveTerBemPassivelDeSeguroAnalisado : ISpecification
	{
		private AnaliseSureg _analise;

		public AnaliseSuregDeveTerBemPassivelDeSeguroAnalisado(AnaliseSureg analise)
		{
			_analise = analise;
		}

		public bool IsSatisfiedBy()
		{
			// Fails only on NaoAnalisado, and the analysis itself must not be null.
			return _analise.BemPassivelDeSeguro != PassivelDeSeguro.NaoAnalisado;
		}

		public string ErrorMessage()
		{
			return "É necessário informar se é bem passível de seguro ou não";
		}
	}
}
