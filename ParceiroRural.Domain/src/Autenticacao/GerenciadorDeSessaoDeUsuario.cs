/*
 * Creates or refreshes a user's login session and checks the current session token. Autenticar
 * keeps one session row per user, gives it a fresh Guid token and login time, saves, and then
 * writes the token to CookieFacade.SessionId. Checar reads that value back and looks for a row
 * with a matching token.
 */
using System;
using System.Data.Entity;
using System.Linq;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Facade;

namespace ParceiroRural.Domain.Autenticacao
{
    public sealed class GerenciadorDeSessaoDeUsuario : IGerenciadorDeSessaoDeUsuario
    {
        private readonly IParceiroRuralContext _context;

        public GerenciadorDeSessaoDeUsuario(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Autenticar(int idUsuario)
        {
            var sessao = _context.SessoesDoUsuario.FirstOrDefault(q => q.IdUsuario == idUsuario);

            var novaSessao = sessao == null;
            if (sessao == null)
            {
                sessao = new SessaoDoUsuario
                {
                    IdUsuario = idUsuario,
                };
            }

            // Every login issues a new token, so a token issued earlier no longer matches in
            // Checar.
            sessao.Token = Guid.NewGuid();
            sessao.DataDoLogin = DateTime.Now;

            if (novaSessao)
            {
                _context.SessoesDoUsuario.Add(sessao);
            }

            _context.SaveChanges();
            CookieFacade.SessionId = sessao.Token;
        }

        public bool Checar()
        {
            var token = CookieFacade.SessionId;
            return _context.SessoesDoUsuario.AsNoTracking().Any(q => q.Token == token);
        }
    }
}
