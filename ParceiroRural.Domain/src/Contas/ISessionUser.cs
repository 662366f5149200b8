/*
 * Read-only session user identity: numeric id, name and email.
 */
namespace ParceiroRural.Domain.Contas
{
    public interface ISessionUser
    {
        int Id { get; }
        string Name { get; }
        string Email { get; }
    }
}
