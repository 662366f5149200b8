/*
 * Turns a payment-capacity verifier's results into an HTML table stored on the
 * CapacidadeDePagamento, and builds a HistoricoCapacidadeDePagamento snapshot from it. The HTML is
 * held in Html, and GerarHistorico copies that field too, so PreencherHtml has to run first if the
 * snapshot is to carry the table.
 */
using System.Linq;
using System.Text;
using DraleVel.Enumeradores;
using TelroZa.Context;

namespace TelroZa.Domain.CapacidadesDePagameto
{
    public static class CapacidadeDePagamentoHelper
	{
		/// <summary>
		/// Each outer entry of Resultados() becomes a header row spanning both columns, followed by
		/// one row per inner key/value pair with the value right-aligned. For example, one title
		/// with two fields gives three rows. Keys and values are appended as they are, without
		/// encoding.
		/// </summary>
		public static void PreencherHtml(this CapacidadeDePagamento capacidadeDePagamento, VerificadorDeCapacidadeDePagamentoBase verificador)
		{
			var resultados = verificador.Resultados();
			var sb = new StringBuilder("<table class=\"table table-condensed\"><tbody>");
			foreach(var titulo in resultados)
			{
				var chaveTitulo = titulo.Key;
				sb.Append($"<tr><th colspan=\"2\" class=\"text-center\">{chaveTitulo}</th></tr>");
				foreach(var campo in titulo.Value)
				{
					var chaveCampo = campo.Key;
					var valorCampo = campo.Value;
					sb.Append($"<tr><td>{chaveCampo}</td><td class=\"text-right\" style=\"padding-right: 30px;\">{valorCampo}</td></tr>");
				}
			}
			sb.Append("</tbody></table>");
			// Replaces any earlier Html rather than appending to it.
			capacidadeDePagamento.Html = sb.ToString();
		}

		/// <summary>
		/// Reads Proposta.Avalistas, so the proposal and its guarantors must be reachable from the
		/// object.
		/// </summary>
		public static HistoricoCapacidadeDePagamento GerarHistorico(this CapacidadeDePagamento capacidadeDePagamento)
		{
			// Guarantor wealth is summed with null counted as 0, so an empty or all-null guarantor
			// list gives 0.
			return
				new HistoricoCapacidadeDePagamento
				{
					Versao = capacidadeDePagamento.Versao,
					Arrendamento = capacidadeDePagamento.Arrendamento,
					BacenAcimaDe360Dias = capacidadeDePagamento.BacenAcimaDe360Dias,
					BacenCusteio = capacidadeDePagamento.BacenCusteio,
					BacenTotal = capacidadeDePagamento.BacenTotal,
					ConsiderarEncargos = capacidadeDePagamento.ConsiderarEncargos,
					CustoDeProducao = capacidadeDePagamento.CustoDeProducao,
					FaturamentoMedioMensal = capacidadeDePagamento.FaturamentoMedioMensal,
					Html = capacidadeDePagamento.Html,
					IdCapacidadeDePagamento = capacidadeDePagamento.IdProposta,
					ManutencaoFamiliar = capacidadeDePagamento.ManutencaoFamiliar,
					MotivoDoValorADesconsiderarDoBacen = capacidadeDePagamento.MotivoDoValorADesconsiderarDoBacen,
					PatrimonioDoAvalista = capacidadeDePagamento.Proposta.Avalistas.Sum(q => q.Patrimonio ?? 0),
					PatrimonioDoProponente = capacidadeDePagamento.PatrimonioDoProponente,
					PorcentagemDeEncargos = capacidadeDePagamento.PorcentagemDeEncargos,
					ReceitaTotalAgropecuaria = capacidadeDePagamento.ReceitaTotalAgropecuaria,
					ValorADesconsiderarDoBacen = capacidadeDePagamento.ValorADesconsiderarDoBacen,
					VersaoDaProposta = capacidadeDePagamento.VersaoDaProposta,
					VersaoDaSureg = capacidadeDePagamento.VersaoDaSureg,
					IdProposta = capacidadeDePagamento.IdProposta,
					IdAnaliseSureg = capacidadeDePagamento.IdAnaliseSureg,
					IdHistoricoProposta = capacidadeDePagamento.IdHistoricoProposta,
					IdHistoricoAnaliseSureg = capacidadeDePagamento.IdHistoricoAnaliseSureg,
				};
		}
	}
}
