/*
 * Builds the reseller dashboard for a user id as two calls: the filters it offers and the panels
 * it shows.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Dashboard.Revendas
{
	public interface IGeradorDeDashboardRevenda
	{
		IEnumerable<FiltroDeRevenda> ListarFiltros(int idUsuario);
		IEnumerable<Painel> Gerar(int idUsuario);
	}
}
