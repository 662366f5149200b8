/*
 * One profile of a collaborator, holding its user type as an int.
 */
namespace DraleVel.Models
{
    public interface IColaboradorPerfil
    {
        int TipoUsuario { get; }
    }
}
