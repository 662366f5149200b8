/*
 * Asynchronously duplicates an attachment of a proposal and returns the resulting Anexo.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Anexos
{
    public interface IDuplicadorDeAnexo
    {
        Task<Anexo> DuplicarAsync(int idProposta, int idAnexo);
    }
}
