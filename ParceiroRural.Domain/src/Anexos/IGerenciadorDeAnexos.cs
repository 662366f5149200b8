/*
 * Uploads, deletes and reads attachment file bytes by file name, all asynchronously.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.Anexos
{
    public interface IGerenciadorDeAnexos
    {
        Task Upload(byte[] bytes, string nomeDoArquivo, string contentType);
        Task Delete(string nomeDoArquivo);
        Task<byte[]> GetBytes(string nomeDoArquivo);
    }
}
