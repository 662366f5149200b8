/*
 * Builds the history entries of one proposal for one user id as a list of HistoricoViewModel.
 */
using ParceiroRural.Domain.ViewModels.Historicos;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Historicos
{
    public interface IGeradorDeHistorico
    {
        List<HistoricoViewModel> Gerar(int idProposta, int idUsuario);
    }
}
