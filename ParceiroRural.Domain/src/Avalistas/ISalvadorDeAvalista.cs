/*
 * Saves a guarantor asynchronously, returning a success flag paired with a string.
 */
using ParceiroRural.Domain.ViewModels.Avalistas;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Avalistas
{
    public interface ISalvadorDeAvalista
    {
        Task<(bool, string)> SalvarAsync(AvalistaRequest request);
    }
}
