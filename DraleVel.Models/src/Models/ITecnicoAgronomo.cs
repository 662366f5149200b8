/*
 * Technical agronomist role. It points to a user, and IUsuario points back through
 * TecnicoAgronomo.
 */
namespace DraleVel.Models
{
    public interface ITecnicoAgronomo
    {
        IUsuario Usuario { get; }
    }
}
