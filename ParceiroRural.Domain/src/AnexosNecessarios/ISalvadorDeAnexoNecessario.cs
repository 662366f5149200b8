/*
 * Saves a required attachment from its request model.
 */
using ParceiroRural.Domain.ViewModels.AnexosNecessario;

namespace ParceiroRural.Domain.AnexosNecessarios
{
    public interface ISalvadorDeAnexoNecessario
    {
        void Salvar(AnexoNecessarioRequest viewModel);
    }
}
