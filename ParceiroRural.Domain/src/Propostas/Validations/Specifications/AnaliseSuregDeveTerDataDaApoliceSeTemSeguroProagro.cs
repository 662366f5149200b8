/*
 * Requires the policy date when the asset is insurable and the analysis explicitly records no
 * Proagro insurance.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerDataDaApoliceSeTemSeguroProagro : ISpecification
	{
		private AnaliseSureg _analise;

		public AnaliseSuregDeveTerDataDaApoliceSeTemSeguroProagro(AnaliseSureg analise)
		{
			_analise = analise;
		}

		public bool IsSatisfiedBy()
		{
			// A null TemSeguroProagro does not equal false, so an unanswered Proagro question
			// passes this rule.
			if (_analise.BemPassivelDeSeguro == PassivelDeSeguro.Sim && _analise.TemSeguroProagro == false)
				return _analise.DataDaApolice != null;

			return true;
		}

		public string ErrorMessage()
		{
			return "É necessário informar a data da apólice";
		}
	}
}
