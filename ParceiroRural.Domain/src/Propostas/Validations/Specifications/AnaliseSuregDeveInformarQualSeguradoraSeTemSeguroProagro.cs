/*
 * Requires the insurer's name when the asset is insurable and the analysis records no Proagro
 * insurance.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.AnalisesSureg.Enums;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveInformarQualSeguradoraSeTemSeguroProagro : ISpecification
	{
		private AnaliseSureg _analise;

		public AnaliseSuregDeveInformarQualSeguradoraSeTemSeguroProagro(AnaliseSureg analise)
		{
			_analise = analise;
		}

		public bool IsSatisfiedBy()
		{
			// TemSeguroProagro is nullable, so only an explicit false triggers the check. A null
			// or true value passes, and so does any insurability answer other than Sim.
			if (_analise.BemPassivelDeSeguro == PassivelDeSeguro.Sim && _analise.TemSeguroProagro == false)
				return !string.IsNullOrWhiteSpace(_analise.QualSeguradora);

			return true;
		}

		public string ErrorMessage()
		{
			return "É necessário informar qual a seguradora";
		}
	}
}
