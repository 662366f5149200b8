/*
 * Saves a Repositorio together with an avisarColaboradores flag and returns a Task for the caller
 * to await.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Repositorios
{
    public interface ISalvadorDeRepositorio
    {
        Task Salvar(Repositorio repositorio, bool avisarColaboradores);
    }
}
