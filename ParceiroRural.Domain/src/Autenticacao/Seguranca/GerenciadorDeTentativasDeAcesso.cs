using System;
using System.Linq;
using System.Web;
using ParceiroRural.Domain.Context;

namespace ParceiroRural.Domain.Autenticacao.Seguranca
{
    /// <summary>
    /// Counts failed access attempts per client Ip in table TentativaDeAcesso; a successful login
    /// clears the Ip's row.
    /// </summary>
    public sealed class GerenciadorDeTentativasDeAcesso : IGerenciadorDeTentativasDeAcesso
    {
        private readonly IParceiroRuralContext _context;

        public GerenciadorDeTentativasDeAcesso(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void Salvar(HttpRequestBase request)
        {
            var ip = request.UserHostAddress;
            var tentativa = _context.TentativasDeAcesso.FirstOrDefault(q => q.Ip == ip);
            if (tentativa == null)
            {
                tentativa = new TentativaDeAcesso { Ip = ip };
                _context.TentativasDeAcesso.Add(tentativa);
            }

            tentativa.Quantidade++;
            tentativa.Data = DateTime.Now;
            _context.SaveChanges();
        }

        public void Limpar(HttpRequestBase request)
        {
            var ip = request.UserHostAddress;
            var tentativas = _context.TentativasDeAcesso.Where(q => q.Ip == ip).ToList();
            if (!tentativas.Any())
                return;

            _context.TentativasDeAcesso.RemoveRange(tentativas);
            _context.SaveChanges();
        }
    }
}
