/*
 * Shapes an associate and its attachments into plain response records. The caller converts each
 * attachment with the nested converter and passes the array in; the outer converter does not fetch
 * attachments itself. Dates become short date strings in the current culture.
 */
using System;
using System.Linq;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.ViewModels.RepositoriosTecnicos;

public sealed record AssociadoResponse
{
	public int Id { get; set; }
	public string Nome { get; set; }
	public string ContaCorrente { get; set; }
	public string Documento { get; set; }
	public string NomeDaUnidadeDeAtendimento { get; set; }
	/// <summary>
	/// Starts as an empty array, so a record built without attachments has an empty list rather
	/// than null.
	/// </summary>
	public AnexoResponse[] Anexos { get; set; } = [];
	public static AssociadoResponse Converter(Associado associado, AnexoResponse[] anexos)
	{
		return new AssociadoResponse
		{
			Id = associado.Id,
			Nome = associado.Nome,
			ContaCorrente = associado.ContaCorrente,
			Documento = associado.Documento,
			NomeDaUnidadeDeAtendimento = associado.UnidadeDeAtendimento.Nome,
			Anexos = anexos
		};
	}
	public sealed record AnexoResponse
	{
		public int Id { get; set; }
		public string NomeArquivo { get; set; }
		public string DataDeCriacao { get; set; }
		public string DataDeEmissao { get; set; }
		public string DataDeVencimento { get; set; }
		public int? IdAnexoNecessario { get; set; }
		public string NomeDoAnexoNecessario { get; set; }
		public bool PodeExcluir { get; set; }
		/// <summary>
		/// Emission and due dates stay null when unset, while a missing required-attachment link
		/// gives an empty name; deletion is allowed only when no proposal links to the attachment.
		/// </summary>
		public static AnexoResponse Converter(Anexo anexo)
		{
			return new AnexoResponse
			{
				Id = anexo.Id,
				NomeArquivo = anexo.NomeArquivo,
				DataDeCriacao = anexo.DataCriacao.ToShortDateString(),
				DataDeEmissao = anexo.DataEmissao?.ToShortDateString(),
				DataDeVencimento = anexo.DataVencimento?.ToShortDateString(),
				IdAnexoNecessario = anexo.IdAnexoNecessario,
				NomeDoAnexoNecessario = anexo.AnexoNecessario?.Descricao ?? string.Empty,
				PodeExcluir = !anexo.PropostasAnexo.Any(),
			};
		}
	}
}
