/*
 * Saves a technical analysis view model on behalf of a user.
 */
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.AnalisesTecnica
{
    public interface ISalvadorDeAnaliseTecnica
    {
        void Salvar(AnaliseTecnicaViewModel viewModel, int idUsuario);
    }
}
