/*
 * Retailer with a display name and a linked user account.
 */
namespace DraleVel.Models
{
    public interface ILojista
    {
        IUsuario Usuario { get; }
        string Nome { get; }
    }
}
