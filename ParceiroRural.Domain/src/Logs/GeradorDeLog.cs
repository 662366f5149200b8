/*
 * Writes an audit log row holding the action text, prefixed with the session user's name when one
 * is logged in, plus the current time and the caller's IP, and saves it immediately.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using System;
using System.Web;

namespace ParceiroRural.Domain.Logs
{
    internal sealed class GeradorDeLog : IGeradorDeLog
    {
        private readonly IParceiroRuralContext _context;
        private readonly IUserSessionService _userSessionService;

        public GeradorDeLog(IParceiroRuralContext context, IUserSessionService userSessionService)
        {
            _context = context;
            _userSessionService = userSessionService;
        }

        public void Gerar(string acao)
        {
            var user = _userSessionService.User;

            var msg = acao;

            if (user != null)
                msg = $"{user.Name}: {acao}";

            // HttpContext.Current is only set during a web request, so calling Gerar outside one
            // fails on the IP lookup.
            _context.Logs.Add(new Log { Data = DateTime.Now, Acao = msg, Ip = HttpContext.Current.Request.UserHostAddress });

            _context.SaveChanges();
        }
    }
}
