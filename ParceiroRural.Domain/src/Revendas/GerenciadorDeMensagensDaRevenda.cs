/*
 * Creates notification messages about a revenda for the users who must act on it, and stamps a
 * revenda's messages with the current time. EnviarComProposta and Enviar differ only in how they
 * find the revenda: one uses the proposta id and the other uses the revenda's own id. Both store
 * it in _revenda and run the three fill methods in order. Those methods read that field, and each
 * adds messages through EnviarMensagem only when its own condition holds. Baixar uses its own
 * local lookup and does not touch _revenda.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Contas.Enums;
using ParceiroRural.Domain.Propostas.Enums;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.Revendas
{
    public sealed class GerenciadorDeMensagensDaRevenda : IGerenciadorDeMensagensDaRevenda
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Holds shared state set by EnviarComProposta or Enviar before the fill methods read it,
        /// so those methods must not be called any other way.
        /// </summary>
        private Revenda _revenda;

        public GerenciadorDeMensagensDaRevenda(IParceiroRuralContext context)
        {
            _context = context;
        }

        public void EnviarComProposta(int id)
        {
            _revenda = _context.Revendas.FirstOrDefault(q => q.IdProposta == id);

            if (_revenda == null)
            {
                return;
            }

            // The three fill steps share one transaction scope, which completes only if none of
            // them throws.
            using var scope = new TransactionScope();
            PreencherComUsuariosDaAgencia();
            PreencherComUsuariosDaAnaliseTecnica();
            PreencherComUsuariosDaSureg();
            scope.Complete();
        }

        public void Enviar(int idRevenda)
        {
            _revenda = _context.Revendas.FirstOrDefault(q => q.Id == idRevenda);

            if (_revenda == null)
            {
                return;
            }

            using var scope = new TransactionScope();
            PreencherComUsuariosDaAgencia();
            PreencherComUsuariosDaAnaliseTecnica();
            PreencherComUsuariosDaSureg();
            scope.Complete();
        }

        public void Baixar(int idProposta)
        {
            var revenda = _context.Revendas.FirstOrDefault(q => q.IdProposta == idProposta);

            if (revenda == null)
            {
                return;
            }

            // Read once, so every message of the revenda gets the same time, including messages
            // that already had a Data.
            var dataAtual = System.DateTime.Now;

            foreach (var mensagem in revenda.Mensagens)
            {
                mensagem.Data = dataAtual;
            }

            _context.SaveChanges();
        }

        private void PreencherComUsuariosDaAgencia()
        {
            // Agency users are notified only while the revenda has no proposta. Once a proposta
            // exists, the technical or Sureg step decides, based on the proposta's status.
            if (_revenda.Proposta != null)
            {
                return;
            }

            // Picks the unit's users whose collaborator has a CriadorProposta profile. Users
            // without a collaborator are skipped.
            var usuario = _revenda.UnidadeDeAtendimento.UsuariosUnidadeDeAtendimento
                .Select(q => q.Usuario)
                .Where(q => q.Colaborador != null && q.Colaborador.Perfis.Any(p => p.TipoUsuario == TipoDeUsuario.CriadorProposta))
                .ToArray();

            EnviarMensagem("Existe uma nova entrada de revenda pendente", usuario);
        }

        private void PreencherComUsuariosDaAnaliseTecnica()
        {
            var statusDaProposta = StatusDaPropostaAgrupado.AnaliseTecnica;

            var proposta = _revenda.Proposta;

            // The message goes out only when the proposta's status belongs to the AnaliseTecnica
            // group, and only to the proposta's own technician.
            if (proposta == null || !statusDaProposta.Contains(proposta.Status))
            {
                return;
            }

            var usuario = proposta.TecnicoAgronomo.Usuario;

            EnviarMensagem($"A proposta <a href='/Proposta/AnaliseTecnica/{proposta.Id}' target=\"_blank\">#{proposta.Id}</a> oriunda de revenda exije sua atenção", usuario);
        }

        private void PreencherComUsuariosDaSureg()
        {
            var statusDaProposta = StatusDaPropostaAgrupado.AnaliseSureg;

            var proposta = _revenda.Proposta;

            if (proposta == null || !statusDaProposta.Contains(proposta.Status))
            {
                return;
            }

            // Every collaborator with an AnalistaSureg profile gets the message, regardless of
            // unit.
            var usuario = _context.Colaboradores.Where(q => q.Perfis.Any(p => p.TipoUsuario == TipoDeUsuario.AnalistaSureg)).Select(q => q.Usuario).ToArray();

            EnviarMensagem($"A proposta <a href='/Proposta/AnaliseSureg/{proposta.Id}' target=\"_blank\">#{proposta.Id} </a> oriunda de revenda chegou na sede para análise", usuario);
        }

        /// <summary>
        /// Adds one Mensagem per user, linked to _revenda. Data is left null, and an empty array
        /// adds nothing.
        /// </summary>
        private void EnviarMensagem(string mensagem, params Usuario[] usuarios)
        {
            foreach (var usuario in usuarios)
            {
                _context.Mensagens.Add(new Mensagem
                {
                    IdUsuario = usuario.Id,
                    IdRevenda = _revenda.Id,
                    Texto = mensagem
                });
            }
        }
    }
}
