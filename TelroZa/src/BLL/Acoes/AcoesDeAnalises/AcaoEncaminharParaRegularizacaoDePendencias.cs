using ParceiroRural.Domain.Propostas.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.Context;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    /// <summary>
    /// Ação para encaminhar a proposta para regularização de pendências.
    /// </summary>
    public sealed class AcaoEncaminharParaRegularizacaoDePendencias : AcaoDeAnalise
    {
        /// <summary>
        /// Construtor padrão.
        /// </summary>
        /// <param name="idProposta"></param>
        /// <param name="usuario"></param>
        public AcaoEncaminharParaRegularizacaoDePendencias(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        /// <summary>
        /// Lógica de validação da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Validacao()
        {
            // The role check runs before any proposal check, so a non-analyst gets the role error
            // whatever the proposal's state.
            ValidarUsuario();
            await ValidarAnalise();
        }

        /// <summary>
        /// Validações do usuario.
        /// Lança exceção se: - o usuário não é analista.
        /// </summary>
        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerAnalistaSureg();
        }

        /// <summary>
        /// Validações da proposta.
        /// Lança exceção se: - a proposta não está em análise da sureg.
        /// - a análise não foi efetuada.
        /// - a ação não atende às regras de motivo obrigatório para proposta com anexos pendentes.
        /// </summary>
        /// <returns></returns>
        private async Task ValidarAnalise()
        {
            Proposta.DeveEstarEmAnaliseSureg();

            // Must pass before Acao, which writes to AnaliseSureg without checking it for null.
            if (!AnaliseEfetuada())
            {
                throw new ExpectedException("Você ainda não salvou sua análise!");
            }

            // Runs last, once the saved Sureg analysis is known to exist.
            await new ValidacaoDeMotivosParaAnexosPendentes(Proposta).ExecutarAsync();
        }

        /// <summary>
        /// Checa se a análise foi efetuada.
        /// </summary>
        /// <returns></returns>
        private bool AnaliseEfetuada()
        {
            return Proposta.AnaliseSureg != null;
        }

        /// <summary>
        /// Lógica principal da ação.
        /// </summary>
        /// <returns></returns>
        protected override async Task Acao()
        {
            PropostaHelper.SetStatus(Proposta, StatusDaProposta.AguardandoRegularizacaoDeAnexo);

            Proposta.AnaliseSureg.DataEnviadoParaRegularizacaoDeAnexo = DateTime.Now;

            // Called before SubmitChanges, so whatever it changes on the proposal is saved
            // together with the new status.
            PropostaCheckoutHelper.LiberarCheckout(Proposta);

            Db.SubmitChanges();

            await Task.CompletedTask;
        }

        /// <summary>
        /// Inicializador da ação de envio de e-mail de notificação.
        /// </summary>
        /// <returns></returns>
        protected override AcaoEnviarEmailDeNotificacao Notificacao()
        {
            // The collaborator and the technician are always notified. A reseller is notified only
            // when the proposal has one, and then only the first.
            var destinatarios = new List<Usuario>
            {
                Proposta.Colaborador.Usuario,
                Proposta.TecnicoAgronomo.Usuario
            };

            var revenda = Proposta.Revendas.FirstOrDefault();

            if (revenda != null)
            {
                destinatarios.Add(revenda.Usuario);
            }

            return new AcaoEnviarEmailDeNotificacao(Proposta, $"Proposta nº {Proposta.Id} do associado {Proposta.Associado.Nome} foi encaminhada para regularização de pendências", destinatarios.ToArray());
        }
    }
}
