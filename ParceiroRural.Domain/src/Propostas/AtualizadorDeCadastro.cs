/*
 * Moves a proposal to the data-entry cell's "awaiting operation registration" status for one user.
 * It loads the proposal and user, creates the proposal's AnaliseCelulaDigitacao when absent, and
 * validates with PodeAtualizarCadastro. Inside one transaction it then stamps the analysis, adds a
 * history row, changes the status and releases the checkout, and afterwards it can e-mail the
 * people involved. Atualizar fills the per-instance fields that the private steps and the public
 * EnviarEmails read, so EnviarEmails needs an earlier Atualizar call on the same instance.
 */
using Newtonsoft.Json;
using ParceiroRural.Domain.AcoesDeAnalises;
using ParceiroRural.Domain.AnalisesCelulaDigitacao;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.Contas;
using ParceiroRural.Domain.Context;
using ParceiroRural.Domain.Helpers;
using ParceiroRural.Domain.Historicos;
using ParceiroRural.Domain.Propostas.Enums;
using ParceiroRural.Domain.Propostas.Validations;
using System;
using System.Transactions;
using ParceiroRural.Domain.Anexos;

namespace ParceiroRural.Domain.Propostas
{
    // PR158 Encaminhar para Célula de Digitacao
    internal class AtualizadorDeCadastro : IAtualizadorDeCadastro
    {
        private readonly IParceiroRuralContext _context;
        private readonly IListadorDeAnexosNecessarios _listadorDeAnexosNecessarios;
        private readonly IListadorDeAnexos _listadorDeAnexos;
        private readonly INotificadorDeAtualizacaoDaProposta _notificadorDeAtualizacaoDaProposta;

        /// <summary>
        /// Per-call state set by CarregarDados and read by the later steps and by EnviarEmails, so
        /// calls for different proposals on one instance overwrite each other's values.
        /// </summary>
        private Proposta _proposta;
        private Usuario _usuario;
        private AnaliseCelulaDigitacao _digitacao;
        private bool _ehNova;
        /// <summary>
        /// Taken once when the instance is built, so the analysis, history and proposal dates
        /// written by one Atualizar call are identical and reflect construction time rather than
        /// call time.
        /// </summary>
        private readonly DateTime _dataAtual = DateTime.Now;

        public AtualizadorDeCadastro(IParceiroRuralContext context, IListadorDeAnexosNecessarios listadorDeAnexosNecessarios, IListadorDeAnexos listadorDeAnexos, INotificadorDeAtualizacaoDaProposta notificadorDeAtualizacaoDaProposta)
        {
            _context = context;
            _listadorDeAnexosNecessarios = listadorDeAnexosNecessarios;
            _listadorDeAnexos = listadorDeAnexos;
            _notificadorDeAtualizacaoDaProposta = notificadorDeAtualizacaoDaProposta;
        }

        /// <summary>
        /// When true, Atualizar sends its notification itself; EncaminhadorParaDigitacao sets it to
        /// false and calls EnviarEmails on its own after its outer transaction completes.
        /// </summary>
        public bool EnviarEmailsAutomaticamente { get; set; } = true;

        public bool Atualizar(int idProposta, int idUsuario, out string erro)
        {
            // Loading comes before validation, so the validator receives a proposal whose
            // AnaliseCelulaDigitacao is set, whether new or existing.
            CarregarDados(idProposta, idUsuario);

            if (!Validar(out erro))
                return false;

            // The three steps only change tracked entities, and SaveChanges writes them together.
            // Disposing the scope without reaching Complete, as when SaveChanges throws, rolls
            // them back, and with an ambient transaction already open this scope joins it.
            using (var scope = new TransactionScope())
            {
                AtualizarDigitacao();
                GerarHistorico();
                EncaminharParaCadastroDaOperacao();

                _context.SaveChanges();

                scope.Complete();
            }

            // Mail goes out only after the commit, so a failed save notifies nobody.
            if (EnviarEmailsAutomaticamente)
                EnviarEmails();

            erro = null;
            return true;
        }

        /// <summary>
        /// Notifies the collaborator's user and, when there is one, the agronomist's user; any
        /// exception is swallowed so a mail failure never turns a completed update into an error.
        /// </summary>
        public void EnviarEmails()
        {
            try
            {
                _notificadorDeAtualizacaoDaProposta.EnviarEmail(
                    _proposta,
                    $"Proposta nº {_proposta.Id} do associado {_proposta.Associado.Nome} foi encaminhada para Célula de Digitação após ser aprovada",
                    _proposta.Colaborador.Usuario, _proposta.TecnicoAgronomo?.Usuario);
            }
            catch
            {
                // ignored
            }
        }

        private void CarregarDados(int idProposta, int idUsuario)
        {
            _proposta = _context.Propostas.Find(idProposta);
            _usuario = _context.Usuarios.Find(idUsuario);

            _digitacao = _proposta.AnaliseCelulaDigitacao;

            _ehNova = _digitacao == null;

            // With no analysis yet, a new one is linked both ways to the proposal and added to the
            // context, and _ehNova tells AtualizarDigitacao to fill its creation fields.
            if (_ehNova)
            {
                _digitacao = new AnaliseCelulaDigitacao { IdProposta = _proposta.Id, Proposta = _proposta };
                _proposta.AnaliseCelulaDigitacao = _digitacao;

                _context.AnalisesCelulaDigitacao.Add(_digitacao);
            }
        }

        private bool Validar(out string mensagem)
        {
            var validation = new PodeAtualizarCadastro(_proposta, _usuario, _listadorDeAnexosNecessarios, _listadorDeAnexos);

            return validation.ValidateStopWhenError(out mensagem);
        }

        /// <summary>
        /// Creator and creation date are set only for a new analysis, while the "updated by" user
        /// and date are overwritten on every call.
        /// </summary>
        private void AtualizarDigitacao()
        {
            if (_ehNova)
            {
                _digitacao.IdColaborador = _usuario.Id;
                _digitacao.DataCriacao = _dataAtual;
            }

            _digitacao.IdColaboradorAtualizouCadastro = _usuario.Id;
            _digitacao.DataCadastroAtualizado = _dataAtual;
        }

        private void GerarHistorico()
        {
            _context.Historicos.Add(new Historico
            {
                IdProposta = _proposta.Id,
                Data = _dataAtual,
                IdUsuario = _usuario.Id,
                AcaoDaProposta = AcaoDaProposta.PropostaEncaminhadaInsercaoNaRede
            });
        }

        /// <summary>
        /// Sets the new status and both its dates from the shared timestamp and releases the
        /// checkout through PropostaHelper, all written by the single SaveChanges in Atualizar.
        /// </summary>
        private void EncaminharParaCadastroDaOperacao()
        {
            _proposta.Status = StatusDaProposta.CelulaDigitacaoAguardandoCadastroDaOperacao;
            _proposta.DataDoUltimoStatus = _dataAtual;
            _proposta.DataEnviadoCelulaDigitacaoOperacaoCadastrada = _dataAtual;

            PropostaHelper.LiberarCheckout(_proposta);
        }
    }
}
