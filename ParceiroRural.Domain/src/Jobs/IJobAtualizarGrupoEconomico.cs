/*
 * Job that updates an economic group asynchronously from a document string.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Jobs
{
    public interface IJobAtualizarGrupoEconomico
    {
        Task AtualizarAsync(string documento);
    }
}
