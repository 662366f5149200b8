/*
 * Sends a proposal back to wait for its attachments to be regularized. It loads the proposal and
 * user, then validates with PodeEncaminharParaAguardandoRegularizacao, using the
 * required-attachment and attachment listers. In one transaction it sets the new status, stamps
 * the date on the proposal's AnaliseSureg, releases the checkout and records a history row. After
 * the commit it notifies the collaborator, the agronomist and, when the proposal has a resale,
 * that resale's cancelling user; the loaded proposal and user sit in fields shared by all steps.
 */
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using ParceiroRural.Domain.Anexos;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;

namespace ParceiroRural.Domain.Propostas
{
    internal sealed class EncaminhadorParaAguardandoRegularizacao : IEncaminhadorParaAguardandoRegularizacao
    {
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;

        private Proposta _proposta;
        private Usuario _usuario;
        /// <summary>
        /// Taken at construction, so the status date, the AnaliseSureg date and the history date of
        /// one call are identical.
        /// </summary>
        private readonly DateTime _dataAtual = DateTime.Now;

        public EncaminhadorParaAguardandoRegularizacao(IParceiroRuralContext context, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta)
        {
            _context = context;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
        }

        public bool Encaminhar(int idProposta, int idUsuario, out string erro)
        {
            _proposta = _context.Propostas.Find(idProposta);
            _usuario = _context.Usuarios.Find(idUsuario);

            // Validation runs before any change, so a refusal leaves the entities untouched and
            // returns the validator's message.
            if (!Validar(out erro))
                return false;

            // Status, checkout release and history are written by the one SaveChanges and
            // committed together by Complete.
            using (var scope = new TransactionScope())
            {
                AtualizarProposta();
                GerarHistorico();

                _context.SaveChanges();

                scope.Complete();
            }

            // Mail is sent after the commit; a failure inside EnviarEmails is swallowed and leaves
            // the true result unchanged.
            EnviarEmails();

            erro = null;
            return true;
        }

        private bool Validar(out string mensagem)
        {
            var validation = new PodeEncaminharParaAguardandoRegularizacao(_proposta, _usuario, _listadorDeAnexosNecessarios , _listadorDeAnexos);

            return validation.ValidateStopWhenError(out mensagem);
        }

        private void AtualizarProposta()
        {
            _proposta.Status = StatusDaProposta.AguardandoRegularizacaoDeAnexo;
            _proposta.DataDoUltimoStatus = _dataAtual;
            // AnaliseSureg is dereferenced without a check, so the proposal reaches this step with
            // that analysis present.
            _proposta.AnaliseSureg.DataEnviadoParaRegularizacaoDeAnexo = _dataAtual;

            PropostaHelper.LiberarCheckout(_proposta);
        }

        private void GerarHistorico()
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _dataAtual,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaParaAtualizacaoDoCadastro
            });
        }

        private void EnviarEmails()
        {
            try
            {
                // Recipients are the collaborator's and agronomist's users, plus, when a resale
                // exists, the user stored as having cancelled the first one.
                var users = new List<Usuario>(2) { _proposta.Colaborador.Usuario, _proposta.TecnicoAgronomo.Usuario };
                var revenda = _proposta.Revendas.FirstOrDefault();
                if (revenda != null)
                    users.Add(revenda.UsuarioQueCancelou);

                _notificadorDeAtualizacaoDaProposta.EnviarEmail(_proposta, $"Proposta nº {_proposta.Id} do associado {_proposta.Associado.Nome} foi encaminhada para atualização de cadastro", users.ToArray());
            }
            catch
            {

                // ignored
            }
        }
    }
}
