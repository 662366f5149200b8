/*
 * Finds the first of the proposal's attachments whose mandatory checklist checkboxes were left
 * unticked. IsSatisfiedBy loads the active, mandatory checkbox fields from the context and matches
 * them against each attachment's answers. At the first offending attachment it stores that
 * attachment and the field names for ErrorMessage. ErrorMessage is therefore meaningful only after
 * a false result.
 */
using IronBug.DomainValidation;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.CamposDinamicos.Enums;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System.Linq;

namespace ParceiroRural.Domain.Propostas.Validations.Specifications
{
	sealed class AnaliseSuregDeveTerCamposObrigatoriosDeAnexosPreenchidos : ISpecification
	{
		private readonly Proposta _proposta;
		private readonly IParceiroRuralContext _context;

		private Anexo _anexo;
		private string[] _campos;

		public AnaliseSuregDeveTerCamposObrigatoriosDeAnexosPreenchidos(Proposta proposta, IParceiroRuralContext context)
		{
			_proposta = proposta;
			_context = context;
		}

		public bool IsSatisfiedBy()
		{
			// Loaded once with ToList, so every attachment is filtered in memory against the same
			// set of fields.
			var campos = _context.Campos.Where(q => q.Obrigatorio && q.Ativo && q.TipoDeCampo == TipoDeCampo.CaixaDeSelecao).ToList();

			foreach (var anexo in _proposta.Anexos())
			{
				// A field belongs to an attachment through the attachment's required-attachment
				// id.
				var camposObrigatoriosDoAnexo = campos.Where(q => q.IdAnexoNecessario == anexo.IdAnexoNecessario).Select(q => q.Id);

				// An answer counts as unticked when its Descricao is the text "false". A field
				// with no answer at all produces no entry, so it is not flagged.
				var respostas = anexo.Respostas.Where(resposta =>
					resposta.Campo.Obrigatorio &&
					camposObrigatoriosDoAnexo.Contains(resposta.IdCampo) &&
					resposta.Campo.Ativo &&
					resposta.Campo.TipoDeCampo == TipoDeCampo.CaixaDeSelecao &&
					resposta.Descricao == "false"
				).ToList();

				// Stops at the first attachment with unticked fields, so later attachments are not
				// reported in the same message.
				if (respostas.Any())
				{
					_anexo = anexo;
					_campos = respostas.Select(r => r.Campo.Nome).ToArray();
					return false;
				}
			}

			return true;
		}

		public string ErrorMessage()
		{
			// Chooses singular or plural wording from the number of fields. With one field the
			// text reads "foi verificado"; with several it reads "foram verificados".
			var uniqueCampo = _campos.Length == 1;

			var message = uniqueCampo ? "O campo" : "Os campos";

			message += string.Join("<br/> - ", _campos);

			return $"{message}<br/> do checklist do anexo <strong>{_anexo.AnexoNecessario.Descricao} - {_anexo.DescricaoCompleta()} ({_anexo.Id})</strong> não {(uniqueCampo ? "foi" : "foram")} verificado{(!uniqueCampo ? "s" : "")}";
		}
	}
}
