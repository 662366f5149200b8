/*
 * Requires the Sureg analysis to record whether the asset is insurable, rejecting the NaoAnalisado
 * value.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveInformarSeBemEhPassivelDeSeguro : ISpecification
	{
		private readonly Proposta _proposta;

		public AnaliseSuregDeveInformarSeBemEhPassivelDeSeguro(Proposta proposta)
		{
			_proposta = proposta;
		}

		public bool IsSatisfiedBy()
		{
			// A missing analysis counts as an unanswered question and fails.
			if (_proposta.AnaliseSureg == null)
				return false;

			// Any value other than NaoAnalisado passes.
			return _proposta.AnaliseSureg.BemPassivelDeSeguro != PassivelDeSeguro.NaoAnalisado;
		}

		public string ErrorMessage()
		{
			return "É necessário informar se é bem passível de seguro ou não";
		}
	}
}
