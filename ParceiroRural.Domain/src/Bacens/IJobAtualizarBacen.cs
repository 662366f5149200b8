/*
 * Async job contract that updates Bacen data, keyed by the proponent document string.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Bacens
{
    public interface IJobAtualizarBacen
    {
        Task AtualizarAsync(string documentoDoProponente);
    }
}
