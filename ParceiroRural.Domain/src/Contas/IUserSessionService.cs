/*
 * Holds the session user, settable directly or through LoadIdentity and UnloadIdentity.
 */
namespace ParceiroRural.Domain.Contas
{
    public interface IUserSessionService
    {
        ISessionUser User { get; set; }

        void LoadIdentity(ISessionUser user);

        void UnloadIdentity();
    }
}
