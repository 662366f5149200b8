/*
 * Gives typed access to per-session values. The user is read and written through
 * IUserSessionService, while the menu list and IdToken are held in SessionData slots named "Menu"
 * and "IdToken".
 */
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Componentes;

namespace DraleVel.Services
{
    public sealed class SessionService
    {
        private readonly IUserSessionService _userSession;
        private readonly SessionData<List<Menu>> _menu;
        
        private readonly SessionData<string> _idToken;
        public SessionService(IUserSessionService userSession)
        {
            _userSession = userSession;
            _menu = new SessionData<List<Menu>>("Menu");
            _idToken = new SessionData<string>("IdToken");
        }
        public UsuarioSessao Usuario
        {
            // The cast lets null through but throws if User holds an object of another type.
            get => (UsuarioSessao) _userSession.User;
            set => _userSession.User = value;
        }

        public List<Menu> Menu
        {
            get => _menu.Value;
            set => _menu.Value = value;
        }
        public string IdToken
        {
            get => _idToken.Value;
            set => _idToken.Value = value;
        }
    }
}
