/*
 * Removes one attachment link, given its integer id.
 */
namespace DraleVel.Domain.Anexos
{
    public interface IGerenciadorDeVinculoDeAnexos
    {
        void Remover(int id);
    }
}
