/*
 * Checks that each attachment analysis whose status is not NaoAnalisado or Aprovado carries a
 * reason. It asks the required-attachment lister for the usage locations tied to the proposal's
 * Sureg analysis, lists the proposal's attachments in those locations, and then inspects the
 * analyses of those attachments.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.AnalisesSureg.Enums;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Helpers;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregAnexosDevemTerMotivoPreenchido : ISpecification
	{
		private readonly Proposta _proposta;
		private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
		private readonly IListadorDeAnexos _listadorDeAnexos;

		public AnaliseSuregAnexosDevemTerMotivoPreenchido(Proposta proposta, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos)
		{
			_proposta = proposta;
			_listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
			_listadorDeAnexos = listadorDeAnexos;
		}

		public bool IsSatisfiedBy()
		{
			var locaisDeUso = _listadorDeAnexosNecessarios.ParaAnaliseDaPropostaPelaSureg(_proposta).LocaisDeUso().ToArray();
			var anexos = _listadorDeAnexos.Listar(_proposta, locaisDeUso);

			// Flattens the analyses of all listed attachments into one sequence. An analysis
			// passes when IsIn matches NaoAnalisado or Aprovado; otherwise its Motivo must be
			// non-blank. With no attachments or no analyses, All returns true.
			return anexos.SelectMany(a => a.AnalisesSuregAnexo).All(a => a.Status.IsIn(StatusDoAnexo.NaoAnalisado, StatusDoAnexo.Aprovado) || !string.IsNullOrWhiteSpace(a.Motivo));
		}

		public string ErrorMessage()
		{
			return "Existem anexos sem o complemento preenchido";
		}
	}
}
