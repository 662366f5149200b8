/*
 * Finalizes the kit of a proposal whose kit is concluded. This is allowed only for the
 * formalization cell's responsible collaborator, and only after the digitized document has been
 * sent. Acao stamps the finish date and the user, sets the status, releases the checkout and
 * saves. No email is built.
 */
#region

using System;
using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.Context;

#endregion

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoFinalizarKit : AcaoDeAnalise
    {
        public AcaoFinalizarKit(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        protected override async Task Validacao()
        {
            ValidarUsuario();
            ValidarProposta();
            await Task.CompletedTask;
        }

        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerResponsavelCelulaFormalizacao();
        }

        private void ValidarProposta()
        {
            Proposta.EstaComKitConcluido(true);

            if (!Proposta.Kit.DocumentoDigitalizadoEnviado()) {
                throw new ExpectedException("O documento digitalizado não foi enviado!");
            }
        }

        protected override async Task Acao()
        {
            Proposta.Kit.DataKitFinalizado = DateTime.Now;
            // The user's Id is stored in IdColaboradorFinalizou.
            Proposta.Kit.IdColaboradorFinalizou = Usuario.Id;
            // Status KitConcluido becomes KitFinalizado. Any other status accepted by the
            // validation becomes KitAdicionalFinalizado.
            PropostaHelper.SetStatus(Proposta, Proposta.Status == (int)StatusDaProposta.KitConcluido ? StatusDaProposta.KitFinalizado : StatusDaProposta.KitAdicionalFinalizado);
            PropostaCheckoutHelper.LiberarCheckout(Proposta);
            // There is a single SubmitChanges and no TransactionScope here, so the date, user,
            // status and checkout change are saved in one submit.
            Db.SubmitChanges();
            await Task.CompletedTask;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
