/*
 * Contract with two operations keyed by a user id: listing FiltroDeProposta filters and generating
 * Painel items.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Dashboard.Propostas;

namespace ParceiroRural.Domain.Dashboard
{
    public interface IGeradorDeDashboard
    {
        IEnumerable<FiltroDeProposta> ListarFiltros(int idUsuario);
        IEnumerable<Painel> Gerar(int idUsuario);
    }
}
