using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Threading.Tasks;
using DraleVel.Domain.Digitacao;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Propostas;
using TelroZa.Context;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    /// <summary>
    /// Ação para cancelar proposta.
    /// </summary>
    public sealed class AcaoCancelarProposta : AcaoDeAnalise
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="idProposta"></param>
        /// <param name="usuario"></param>
        public AcaoCancelarProposta(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Lógica de validação da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Validacao()
        {
            // User checks run before proposal checks, so a user who is not the creator gets that
            // error before any status error.
            ValidarUsuario();
            ValidarProposta();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Validações do usuario.
        /// Lança exceção se: - o usuário não é colaborador.
        /// - o usuário não é o criador da proposta.
        /// </summary>
        private void ValidarUsuario()
        {
            // Runs before the creator check, which reads Usuario.Colaborador.
            Usuario.DeveSerColaborador();

            Proposta.ECriadorDaProposta(Usuario.Colaborador, deve: true);
        }

        /// <summary>
        /// Validações da proposta.
        /// Lança exceção se: - a proposta não passou pela análise técnica.
        /// - a proposta não está em um fluxo que permita o cancelamento.
        /// </summary>
        /// <exception cref="ExpectedException"></exception>
        private void ValidarProposta()
        {
            // The proposal must have passed technical analysis and also be in one of the allowed
            // flows.
            Proposta.DeveTerPassadoPorAnaliseTecnica();

            if (!PropostaEstaEmFluxoPermitidoParaCancelamento())
            {
                throw new ExpectedException("Não é possível cancelar a proposta neste momento.");
            }
        }

        /// <summary>
        /// Checa se a proposta está em um fluxo que permite o cancelamento.
        /// </summary>
        /// <returns></returns>
        private bool PropostaEstaEmFluxoPermitidoParaCancelamento()
        {
            // Cancelling is allowed when any one of these four states holds. In every other state
            // the user gets the same generic refusal.
            return Proposta.EstaEmEdicao() ||
                   Proposta.EstaAguardandoEnvioParaAnaliseDeCredito() ||
                   PropostaDigitacaoHelper.EstaAguardandoAtualizacaoCadastro(Proposta) ||
                   PropostaDigitacaoHelper.EstaAguardandoCadastroDaOperacao(Proposta);
        }

        /// <summary>
        /// Lógica principal da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Acao()
        {
            PropostaHelper.SetStatus(Proposta, StatusDaProposta.Cancelado);

            // Stamped with the server's local time, like the other actions.
            Proposta.DataCancelado = DateTime.Now;

            Db.SubmitChanges();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Sem e-mail de notificação.
        /// </summary>
        /// <returns></returns>
        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
