/*
 * Enforces an MCR timing rule for loan types that opt in: the harvest must not start before a
 * cutoff derived from the current date.
 */
using IronBug.DomainValidation;
using System;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDevePassarNaRegraDeMcr : ISpecification
	{
		private readonly Proposta _proposta;

        public AnaliseSuregDevePassarNaRegraDeMcr(Proposta proposta)
		{
			_proposta = proposta;

		}

		public bool IsSatisfiedBy()
		{
			// The cutoff is the date that GetLastDayOfMonth returns for one month after the local
			// current time.
			var primeiroDiaDoProximoMes = IronBug.Helpers.DateTimeHelper.GetLastDayOfMonth(DateTime.Now.AddMonths(1));

            // Loan types with ValidarRegraDoMcr switched off skip the rule.
            if (!_proposta.TipoDeEmprestimo.ValidarRegraDoMcr)
                return true;

            // Without an initial harvest date there is nothing to compare, so the rule passes.
            // Otherwise the harvest may begin on or after the cutoff.
            if (_proposta.DataInicialDeColheita.HasValue)
				return primeiroDiaDoProximoMes <= _proposta.DataInicialDeColheita;

			return true;
		}

		public string ErrorMessage()
		{
			return "Não pode ser contratado, haja vista que não há tempo hábil para ser feita a fiscalização de acordo com as regras do MCR";
		}
	}
}
