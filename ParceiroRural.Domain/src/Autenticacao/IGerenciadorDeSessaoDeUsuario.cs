/*
 * Session contract taking a user id to sign in and returning a bool check.
 */
namespace ParceiroRural.Domain.Autenticacao
{
    public interface IGerenciadorDeSessaoDeUsuario
    {
        void Autenticar(int idUsuario);
        bool Checar();
    }
}
