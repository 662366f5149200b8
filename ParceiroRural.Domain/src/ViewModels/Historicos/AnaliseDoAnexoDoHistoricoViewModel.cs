/*
 * Builds one display record for an attachment from a current analysis, an archived analysis or a
 * reseller attachment. Analysis sources fill reviewer, date, reason and reply; the reseller source
 * fills a download link instead.
 */
using ParceiroRural.Domain.AnalisesSureg;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Revendas;
using System;
using System.Web;
using System.Web.Mvc;

namespace ParceiroRural.Domain.ViewModels.Historicos;
public sealed record AnaliseDoAnexoDoHistoricoViewModel
{
	public AnaliseDoAnexoDoHistoricoViewModel() { }

	public AnaliseDoAnexoDoHistoricoViewModel(AnaliseSuregAnexo analise)
	{
		NomeArquivo = analise.Anexo.NomeArquivo;
		NomeDoColaborador = analise.AnaliseSureg.Colaborador.Usuario.Nome;
		DataCriacao = analise.AnaliseSureg.DataCriacao;
		Motivo = analise.Motivo;
		Resposta = analise.Justificativa;
	}
	public AnaliseDoAnexoDoHistoricoViewModel(HistoricoAnaliseSuregAnexo analise)
	{
		NomeArquivo = analise.Anexo.NomeArquivo;
		// Archived rows keep the reviewer's name as text, so no user lookup through the
		// collaborator is needed.
		NomeDoColaborador = analise.HistoricoAnaliseSureg.NomeColaborador;
		DataCriacao = analise.HistoricoAnaliseSureg.DataCriacao;
		Motivo = analise.Motivo;
		Resposta = analise.Justificativa;
	}

	public AnaliseDoAnexoDoHistoricoViewModel(RevendaAnexo revendaAnexo)
	{
		// Reads the current HTTP request, so this constructor only works while one is being
		// served.
		var urlHelper = new UrlHelper(HttpContext.Current.Request.RequestContext);

		NomeArquivo = revendaAnexo.Anexo.NomeArquivo;
		Link = urlHelper.Action("Download", "Anexo", new { idAnexo = revendaAnexo.IdAnexo });
	}
	public string NomeArquivo { get; set; }
	public string NomeDoColaborador { get; set; }
	public DateTime? DataCriacao { get; set; }
	/// <summary>
	/// Null when no creation date was set.
	/// </summary>
	public string DataCriacaoRelativa => DataCriacao?.ToRelativeString();
	public string Motivo { get; set; }
	public string Resposta { get; set; }
	public string Link { get; set; }
}
