/*
 * Builds the simplified renewal dashboard for a user id, exposing its filter list and its panels
 * as separate calls.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.RenovacoesSimplificadas
{
	public interface IGeradorDeDashboardParaRenovacaoSimplificada
	{
		IEnumerable<FiltroDeRenovacaoSimplificada> ListarFiltros(int idUsuario);
		IEnumerable<Painel> Gerar(int idUsuario);
	}
}
