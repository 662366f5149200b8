/*
 * Writes notice rows telling users that a dealer pre-proposal needs action, and stamps those
 * notices as handled. Both send methods load the pre-proposal into a shared field and then run
 * three helpers in one transaction. Each helper checks whether its stage applies, picks recipients
 * and adds rows through EnviarMensagem.
 */
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Gerais;
using ParceiroRural.Domain.Propostas;
using System;
using System.Linq;
using System.Transactions;

namespace ParceiroRural.Domain.Lojistas
{
    internal sealed class GerenciadorDeMensagensDaPrePropostaDoLojista : IGerenciadorDeMensagensDaPrePropostaDoLojista
    {
        private readonly IParceiroRuralContext _context;
        /// <summary>
        /// Set by EnviarComProposta or Enviar before the helpers run; the helpers read it and throw
        /// a null reference if called first.
        /// </summary>
        private PrePropostaDoLojista _prePropostaDoLojista;

        public GerenciadorDeMensagensDaPrePropostaDoLojista(IParceiroRuralContext context)
        {
            _context = context;
        }

        /// <summary>
        /// Finds the pre-proposal by the proposal it produced, not by its own Id; returns quietly
        /// when no pre-proposal points at that proposal.
        /// </summary>
        public void EnviarComProposta(int id)
        {
            _prePropostaDoLojista = _context.PrePropostasDoLojista.FirstOrDefault(q => q.IdProposta == id);

            if (_prePropostaDoLojista == null)
            {
                return;
            }

            // Each helper saves on its own; the scope joins those saves, so disposing it without
            // Complete, as after an exception, rolls back notices already written.
            using (var scope = new TransactionScope())
            {
                PreencherComUsuariosDaAgencia();
                PreencherComUsuariosDaAnaliseTecnica();
                PreencherComUsuariosDaSureg();
                scope.Complete();
            }
        }

        public void Enviar(int idPrePropostaDoLojista)
        {
            _prePropostaDoLojista = _context.PrePropostasDoLojista.FirstOrDefault(q => q.Id == idPrePropostaDoLojista);

            if (_prePropostaDoLojista == null)
            {
                return;
            }

            using (var scope = new TransactionScope())
            {
                PreencherComUsuariosDaAgencia();
                PreencherComUsuariosDaAnaliseTecnica();
                PreencherComUsuariosDaSureg();
                scope.Complete();
            }
        }

        /// <summary>
        /// Sets every message of the pre-proposal to one shared timestamp taken before the loop;
        /// with no matching pre-proposal it returns, and with no messages the save writes nothing.
        /// </summary>
        public void Baixar(int idProposta)
        {
            var data = DateTime.Now;
            var prePropostaDoLojista = _context.PrePropostasDoLojista.FirstOrDefault(q => q.IdProposta == idProposta);

            if (prePropostaDoLojista == null)
            {
                return;
            }

            foreach (var mensagem in prePropostaDoLojista.Mensagens)
            {
                mensagem.Data = data;
            }

            _context.SaveChanges();
        }

        private void PreencherComUsuariosDaAgencia()
        {
            // Agency users are told only while no proposal exists yet; once one does, the
            // status-based helpers take over.
            if (_prePropostaDoLojista.Proposta != null)
            {
                return;
            }

            // The pre-proposal's own unit wins; when it is null the associate's unit is used. Only
            // users linked to a collaborator holding the CriadorProposta profile are kept.
            var usuarios = (_prePropostaDoLojista.UnidadeDeAtendimento ?? _prePropostaDoLojista.Associado.UnidadeDeAtendimento).UsuariosUnidadeDeAtendimento.Select(q => q.Usuario)
                                                                                                                              .Where(q => q.Colaborador != null &&
                                                                                                                                          q.Colaborador.Perfis.Any(p => p.TipoUsuario == Contas.Enums.TipoDeUsuario.CriadorProposta))
                                                                                                                              .ToArray();

            EnviarMensagem("Existe uma nova entrada de pré proposta do lojista pendente", usuarios);
        }

        private void PreencherComUsuariosDaAnaliseTecnica()
        {
            var statusDaPropostaLista = Propostas.Enums.StatusDaPropostaAgrupado.AnaliseTecnica;

            var proposta = _prePropostaDoLojista.Proposta;

            if (proposta == null || !statusDaPropostaLista.Contains(proposta.Status))
            {
                return;
            }

            // One recipient: the user of the technician assigned to the proposal, passed to the
            // params array as a single element.
            var usuario = proposta.TecnicoAgronomo.Usuario;

            EnviarMensagem($"A proposta <a href='/Proposta/AnaliseTecnica/{proposta.Id}'>#{proposta.Id}</a> oriunda de pré proposta do lojista exije sua atenção", usuario);
        }

        private void PreencherComUsuariosDaSureg()
        {
            var statusDaPropostaLista = Propostas.Enums.StatusDaPropostaAgrupado.AnaliseSureg;

            var proposta = _prePropostaDoLojista.Proposta;

            if (proposta == null || !statusDaPropostaLista.Contains(proposta.Status))
            {
                return;
            }

            // Every collaborator with the AnalistaSureg profile is notified, with no filter by
            // unit.
            var usuarios = _context.Colaboradores.Where(q => q.Perfis.Any(p => p.TipoUsuario == Contas.Enums.TipoDeUsuario.AnalistaSureg))
                                                 .Select(q => q.Usuario)
                                                 .ToArray();

            EnviarMensagem($"A proposta <a href='/Proposta/AnaliseSureg/{proposta.Id}'>#{proposta.Id}</a> oriunda de pré proposta do lojista chegou na sede para análise", usuarios);
        }

        /// <summary>
        /// Adds one row per user with the same text and a null Data, then saves; an empty array
        /// adds nothing.
        /// </summary>
        private void EnviarMensagem(string mensagem, params Usuario[] usuarios)
        {
            foreach (var usuario in usuarios)
            {
                _context.MensagensDaPrePropostaDoLojista.Add(new MensagemDaPrePropostaDoLojista
                {
                    IdUsuario = usuario.Id,
                    IdPrePropostaDoLojista = _prePropostaDoLojista.Id,
                    Texto = mensagem
                });
            }

            _context.SaveChanges();
        }
    }
}
