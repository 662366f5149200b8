/*
 * Builds the Proagro insurance dashboard for a user id, returning the available filters and the
 * panels to display.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Proagros
{
	public interface IGeradorDeDashboardParaSeguroProagro
	{
		IEnumerable<FiltroDeSeguroProagro> ListarFiltros(int idUsuario);
		IEnumerable<Painel> Gerar(int idUsuario);
	}
}
