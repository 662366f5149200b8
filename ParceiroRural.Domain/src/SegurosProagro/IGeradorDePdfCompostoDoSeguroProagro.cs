/*
 * Returns a Task of bytes built from a required case id and a required user id.
 */
using System.Threading.Tasks;

namespace ParceiroRural.Domain.SegurosProagro
{
    public interface IGeradorDePdfCompostoDoSeguroProagro
    {
        Task<byte[]> Gerar(int id, int idUsuario);
    }
}
