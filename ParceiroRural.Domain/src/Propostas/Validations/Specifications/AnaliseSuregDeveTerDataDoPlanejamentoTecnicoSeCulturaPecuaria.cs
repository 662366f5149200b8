/*
 * Requires a technical planning date on the Sureg analysis when the proposal's culture is
 * livestock.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.TiposDeCultura;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerDataDoPlanejamentoTecnicoSeCulturaPecuaria : ISpecification
	{
		private AnaliseSureg _analise;
		private Proposta _proposta;

		public AnaliseSuregDeveTerDataDoPlanejamentoTecnicoSeCulturaPecuaria(AnaliseSureg analise)
		{
			_analise = analise;
			// The proposal is reached through the analysis, so the analysis must be linked to one.
			_proposta = analise.Proposta;
		}

		public bool IsSatisfiedBy()
		{
			// With neither a culture nor a subculture set, the rule passes.
			if (_proposta.TipoDeSubcultura == null && _proposta.TipoDeCultura == null)
				return true;

			// Here the subculture's culture takes precedence over TipoDeCultura. This is the
			// reverse of the order used by the planting-date specification.
			if (!(_proposta.TipoDeSubcultura?.TipoDeCultura ?? _proposta.TipoDeCultura).Pecuaria)
				return true;

			return _analise.DataDoPlanejamentoTecnico != null;
		}

		public string ErrorMessage()
		{
			return "É necessário informar a data do planejamento técnico";
		}
	}
}
