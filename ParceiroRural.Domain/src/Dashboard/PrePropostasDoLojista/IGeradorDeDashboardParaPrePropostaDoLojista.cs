/*
 * Builds the shop pre-proposal dashboard for one user id: one call yields the filters offered to
 * that user and the other yields the panels.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.PrePropostasDoLojista
{
	public interface IGeradorDeDashboardParaPrePropostaDoLojista
	{
		IEnumerable<FiltroDePrePropostaDoLojista> ListarFiltros(int idUsuario);
		IEnumerable<Painel> Gerar(int idUsuario);
	}
}
