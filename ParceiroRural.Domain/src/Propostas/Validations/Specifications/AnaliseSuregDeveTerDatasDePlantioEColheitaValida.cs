/*
 * Validates the planting and harvest windows for automatable loans whose culture asks for a
 * planting date. It records which rule failed so ErrorMessage can report it.
 */
using IronBug.DomainValidation;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerDatasDePlantioEColheitaValida : ISpecification
	{
		/// <summary>
		/// Set by IsSatisfiedBy, so ErrorMessage reflects only the most recent call.
		/// </summary>
		private string _message;
		private readonly Proposta _proposta;
		public AnaliseSuregDeveTerDatasDePlantioEColheitaValida(Proposta proposta)
		{
			_proposta = proposta;

		}

		public bool IsSatisfiedBy()
		{
			// Reset to the missing-dates text on every call; this is the message returned when any
			// date is absent.
			_message = "É obrigatório preencher as datas de plantio e colheita";

			if (_proposta.TipoDeSubcultura == null && _proposta.TipoDeCultura == null)
				return true;

			if (!(_proposta.TipoDeCultura ?? _proposta.TipoDeSubcultura.TipoDeCultura).SolicitarDataPlantio)
				return true;

			if (!_proposta.TipoDeEmprestimo.PodeAutomatizar)
				return true;

			// All four dates must be present before their order is compared.
			if (_proposta.DataInicialDePlantio == null
				|| _proposta.DataFinalDePlantio == null
				|| _proposta.DataInicialDeColheita == null
				|| _proposta.DataFinalDeColheita == null)
				return false;

			if (_proposta.DataInicialDePlantio > _proposta.DataFinalDePlantio)
			{
				_message = "Data inicial do plantio superior a data final do plantio";
				return false;
			}

			if (_proposta.DataInicialDeColheita > _proposta.DataFinalDeColheita)
			{
				_message = "Data inicial da colheita superior a data final da colheita";
				return false;
			}

			// Planting must end no later than the harvest begins. For example, planting that ends
			// on day 20 with a harvest starting on day 15 fails, while equal days pass.
			if (_proposta.DataFinalDePlantio > _proposta.DataInicialDeColheita)
			{
				_message = "Data final de plantio superior a data inicial da colheita";
				return false;
			}

			return true;
		}

		public string ErrorMessage()
		{
			return _message;
		}
	}
}
