/*
 * Async update of Bacen data for those involved in a proposal, by its id.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Bacens
{
    public interface IAtualizadorDeBacenDosEnvolvidosNaProposta
    {
        Task Atualizar(int id);
    }
}
