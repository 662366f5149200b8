/*
 * Asynchronously saves an array of attachments for one proposal and user.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Anexos
{
    public interface ISalvadorDeAnexos
    {
        Task SalvarAsync(Anexo[] anexos, int idProposta,  int idUsuario);
    }
}
