/*
 * Requires a policy number when the asset is insurable and Proagro insurance is explicitly
 * recorded as absent.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerNumeroDaApoliceSeTemSeguroProagro : ISpecification
	{
		private AnaliseSureg _analise;

		public AnaliseSuregDeveTerNumeroDaApoliceSeTemSeguroProagro(AnaliseSureg analise)
		{
			_analise = analise;
		}

		public bool IsSatisfiedBy()
		{
			// Only a null number fails; an empty or blank string passes. A null TemSeguroProagro
			// skips the rule.
			if (_analise.BemPassivelDeSeguro == PassivelDeSeguro.Sim && _analise.TemSeguroProagro == false)
				return _analise.NumeroDaApolice != null;

			return true;
		}

		public string ErrorMessage()
		{
			return "É necessário informar número da apólice";
		}
	}
}
