/*
 * Seller with a display name and a linked user account.
 */
namespace DraleVel.Models
{
    public interface IVendedor
    {
        IUsuario Usuario { get; }
        string Nome { get; }
    }

}
