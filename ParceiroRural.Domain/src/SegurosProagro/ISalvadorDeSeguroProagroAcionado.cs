/*
 * Saves a SeguroProagroAcionadoViewModel synchronously for a user id, unlike the async
 * ISalvadorDeSeguroProagro.
 */
using ParceiroRural.Domain.ViewModels;

namespace ParceiroRural.Domain.SegurosProagro
{
    public interface ISalvadorDeSeguroProagroAcionado
    {
        void Salvar(SeguroProagroAcionadoViewModel viewModel, int idUsuario);
    }
}
