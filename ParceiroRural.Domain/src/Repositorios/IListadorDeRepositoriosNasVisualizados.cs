/*
 * Returns the repositories listing for one user id as a single string, not as a collection.
 */
namespace ParceiroRural.Domain.Repositorios
{
    public interface IListadorDeRepositoriosNasVisualizados
    {
        string Listar(int idUsuario);
    }
}
