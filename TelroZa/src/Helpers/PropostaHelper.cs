/*
 * Builds Portuguese sentences for reports from a proposal: a description of what is financed and a
 * list of the offered guarantees.
 */
using System.Linq;
using TelroZa.Context;
using PrivatraUtil3;

namespace TelroZa.Helpers
{
    public static class PropostaHelper
	{
		public static string ObjetoFinanciado(this Proposta proposta)
		{
			// Without a crop type id and without a subculture there is nothing to describe.
			if(!proposta.IdTipoDeCultura.HasValue && proposta.TipoSubcultura == null)
				return string.Empty;

			var safra = "";
			if(proposta.DadosDaProposta != null && !string.IsNullOrWhiteSpace(proposta.DadosDaProposta.Safra))
				safra = ", safra " + proposta.DadosDaProposta.Safra;

			// A registration's own city is used, otherwise its registry office's city.
			var campoCidadeAreaFinanciadaLocale = string.Join(", ", proposta.AnaliseTecnicaMatriculas.Select(q => "município de " + (q.Matricula.Cidade?.Nome ?? q.Matricula.Oficio.Cidade.Nome) + "/" + (q.Matricula.Cidade?.Uf ?? q.Matricula.Oficio.Cidade.Uf)));
			// When the joined text holds a comma, it is passed to ReplaceLastOccurance with ","
			// and " e", so the list reads like "A/SP e B/MG".
			if(campoCidadeAreaFinanciadaLocale.LastIndexOf(',') > -1)
				campoCidadeAreaFinanciadaLocale = StringHelper.ReplaceLastOccurance(campoCidadeAreaFinanciadaLocale, ",", " e");

			// Requires TipoCultura or the subculture's TipoCultura to be loaded.
			var tipoCultura = proposta.TipoCultura ?? proposta.TipoSubcultura.TipoCultura;
			var pecuaria = tipoCultura.Pecuaria;
			var area = proposta.AnaliseTecnicaMatriculas.Sum(q => q.AreaFinanciada);
			// Livestock areas are cut to whole numbers (12.7 gives "12"); other areas keep two
			// decimals ("12.70").
			var campoAreaFinanciada = pecuaria ? ((int)area).ToString() : area.ToString("n2");
			var campoAreaCultivada = tipoCultura.Agricola ? "ser cultivado" : "serem alocados";
			var campoRecurso = proposta.TipoEmprestimo.Descricao.ToLower();
			// "investimento" is checked first; a description matching neither keeps its lowercased
			// text.
			if(campoRecurso.Contains("investimento"))
				campoRecurso = "Investimento";
			else if(campoRecurso.Contains("custeio"))
				campoRecurso = "Custeio";

			return $"{campoRecurso} para {campoAreaFinanciada} {tipoCultura.UnidadeMedida} de {tipoCultura.Descricao}{safra}, a {campoAreaCultivada} no {campoCidadeAreaFinanciadaLocale}.";
		}
		public static string GarantiasOferecidas(this Proposta proposta)
		{
			// No guarantees gives an empty string.
			var descricoesDasGarantias = proposta.Garantias.Select(q => q.TipoGarantia.Descricao);
			var campoGarantia = string.Join(", ", descricoesDasGarantias);
			if(campoGarantia.LastIndexOf(',') > -1)
				campoGarantia = StringHelper.ReplaceLastOccurance(campoGarantia, ",", " e");
			return campoGarantia;
		}
	}
}
