using System.Security.Claims;
using System.Web;
using ParceiroRural.Domain.Contas;
using DraleVel.Componentes;

namespace DraleVel.Components
{
    /// <summary>
    /// The signed-in user: kept in the user's session data, and signed in or out on the
    /// ".ParceiroRural" authentication cookie (OWIN cookie authentication, see Startup.ConfigureAuth).
    /// </summary>
    public sealed class UserSessionService : IUserSessionService
    {
        private const string AuthenticationType = "ApplicationCookie";

        private readonly SessionData<ISessionUser> _user = new SessionData<ISessionUser>("Usuario");

        // The request this (per-request) service was made for: an async action may continue
        // without HttpContext.Current.
        private readonly HttpContext _contexto = HttpContext.Current;

        public ISessionUser User
        {
            get => _user.Value;
            set => _user.Value = value;
        }

        public void LoadIdentity(ISessionUser user)
        {
            User = user;

            var identity = new ClaimsIdentity(new[]
            {
                new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()),
                new Claim(ClaimTypes.Name, user.Name ?? string.Empty),
                new Claim(ClaimTypes.Email, user.Email ?? string.Empty)
            }, AuthenticationType);

            (_contexto ?? HttpContext.Current).GetOwinContext().Authentication.SignIn(identity);
        }

        public void UnloadIdentity()
        {
            (_contexto ?? HttpContext.Current).GetOwinContext().Authentication.SignOut(AuthenticationType);
            SessionData.Encerrar(_contexto);
        }
    }
}
