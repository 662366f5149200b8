/*
 * Checks a user record given for login, then builds the session for it. The last-login time is
 * saved, the session user and identity are loaded, the menu list is stored, access attempts are
 * cleared and the session is authenticated. ValidarELogar returns failures as Result messages and
 * calls Logar only when every check passes. AssumirIdentidade repeats just the identity and menu
 * steps.
 */
using System;
using System.Linq;
using System.Web;
using IronBug.Mappers;
using ParceiroRural.Domain.Autenticacao;
using ParceiroRural.Domain.Autenticacao.Seguranca;
using ParceiroRural.Domain.Components;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Logs;
using ParceiroRural.Domain.Menus;
using ParceiroRural.Domain.Permissoes;
using ParceiroRural.Domain.ViewModels;
using DraleVel.Componentes;

namespace DraleVel.Services
{
    public sealed class LoginLocalService : ILoginLocalService
    {
        private readonly IParceiroRuralContext _context;
        private readonly IUserSessionService _userSessionService;
        private readonly SessionService _sessionService;
        private readonly IListadorDeMenu _listadorDeMenu;
        private readonly IGeradorDeLog _geradorDeLog;
        private readonly IGerenciadorDeSessaoDeUsuario _gerenciadorDeSessaoDeUsuario;
        private readonly IGerenciadorDeTentativasDeAcesso _gerenciadorDeTentativasDeAcesso;

        public LoginLocalService(IParceiroRuralContext context, IUserSessionService userSessionService, SessionService sessionService,
            IListadorDeMenu listadorDeMenu, IGeradorDeLog geradorDeLog, IGerenciadorDeSessaoDeUsuario gerenciadorDeSessaoDeUsuario, 
            IGerenciadorDeTentativasDeAcesso gerenciadorDeTentativasDeAcesso)
        {
            _context = context;
            _userSessionService = userSessionService;
            _sessionService = sessionService;
            _listadorDeMenu = listadorDeMenu;
            _geradorDeLog = geradorDeLog;
            _gerenciadorDeSessaoDeUsuario = gerenciadorDeSessaoDeUsuario;
            _gerenciadorDeTentativasDeAcesso = gerenciadorDeTentativasDeAcesso;
        }

        public Result ValidarELogar(Usuario usuario, bool superAdministrador, HttpRequestBase request)
        {
            // A null user gets a generic login/password message and no log entry, since there is
            // no login to record it under.
            if (usuario == null)
                return Result.Fail("O login e/ou senha estão incorretos");

            // Inactive users are logged and refused before any profile check.
            if (!usuario.Ativo)
            {
                _geradorDeLog.Gerar($"{usuario.Login}: O usuário não está ativo");
                return Result.Fail("O seu usuário não está ativo.<br/>Contate o Administrador do sistema!");
            }

            // This applies only to users with a Colaborador record, where a non-administrator with
            // an empty Perfis list is refused. Users without a Colaborador skip this check.
            if (usuario.Colaborador != null && !usuario.Colaborador.Administrador && !usuario.Colaborador.Perfis.Any())
            {
                _geradorDeLog.Gerar($"{usuario.Login}: O usuário não tem perfil vinculado");
                return Result.Fail("O usuário não tem um perfil vinculado.<br/>Contate o Administrador do sistema!");
            }

            Logar(usuario, superAdministrador, request);
            return Result.Ok();
        }

        /// <summary>
        /// Unlike ValidarELogar, this runs no activity or profile checks and throws on null, so
        /// callers reaching it directly bypass those checks.
        /// </summary>
        public void Logar(Usuario usuario, bool superAdministrador, HttpRequestBase request)
        {
            if (usuario == null)
                throw new ArgumentNullException(nameof(usuario));

            usuario.DataDoUltimoLogin = DateTime.Now;
            // The new login time is saved before the session is built, so if SaveChanges throws,
            // no session state has been set.
            _context.SaveChanges();

            // The superAdministrador flag passes through to the session user. AssumirIdentidade
            // always passes false here.
            var usuarioSessao = usuario.ToUsuarioDaSessao(superAdministrador);
            _userSessionService.LoadIdentity(usuarioSessao);

            _sessionService.Usuario = usuarioSessao;
            // Menus listed for the user id are mapped to a list and sorted by Descricao before
            // being stored in the session.
            _sessionService.Menu = _listadorDeMenu.ListarPorUsuario(usuario.Id).Map().To<System.Collections.Generic.List<Menu>>().OrderBy(q => q.Descricao).ToList();
            // The log line formats the saved time as day/month/year hours:minutes.
            _geradorDeLog.Gerar($"Último login às {usuario.DataDoUltimoLogin:dd/MM/yyyy HH:mm}");

            // Attempts are cleared only when a request is supplied; passing null skips this step.
            if (request != null)
                _gerenciadorDeTentativasDeAcesso.Limpar(request);

            // Authentication uses the session user's Id, which comes from the conversion above.
            _gerenciadorDeSessaoDeUsuario.Autenticar(usuarioSessao.Id);
        }

        /// <summary>
        /// Loads another user's identity and menu without updating DataDoUltimoLogin, logging,
        /// clearing attempts or calling Autenticar.
        /// </summary>
        public void AssumirIdentidade(Usuario usuario)
        {
            if (usuario == null)
                throw new ArgumentNullException(nameof(usuario));

            var usuarioSessao = usuario.ToUsuarioDaSessao(false);
            _userSessionService.LoadIdentity(usuarioSessao);

            _sessionService.Usuario = usuarioSessao;
            _sessionService.Menu = _listadorDeMenu.ListarPorUsuario(usuario.Id).Map().To<System.Collections.Generic.List<Menu>>().OrderBy(q => q.Descricao).ToList();
        }
    }
}
