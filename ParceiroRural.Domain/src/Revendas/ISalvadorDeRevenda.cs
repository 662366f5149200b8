/*
 * Saves a RevendaRequest view model and returns an int to the caller.
 */
using ParceiroRural.Domain.ViewModels.Revendas;

namespace ParceiroRural.Domain.Revendas
{
    public interface ISalvadorDeRevenda
    {
        int Salvar(RevendaRequest revenda);
    }
}
