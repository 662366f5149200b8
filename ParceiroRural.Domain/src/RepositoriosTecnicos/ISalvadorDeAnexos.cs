/*
 * Saves a batch of Anexo items for a user id and returns a Task for the caller to await.
 */
using ParceiroRural.Domain.Anexos;
using System.Threading.Tasks;

namespace ParceiroRural.Domain.RepositoriosTecnicos
{
    public interface ISalvadorDeAnexos
    {
        Task SalvarAsync(Anexo[] anexos, int idUsuario);
    }
}
