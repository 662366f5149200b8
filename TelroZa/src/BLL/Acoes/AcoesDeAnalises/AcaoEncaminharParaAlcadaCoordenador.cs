/*
 * Sends a proposal under Sureg analysis up to the coordinator tier (AlcadaCoordenador). Validacao
 * checks the user, the proposal state, the checkout and the attachments. Acao archives any earlier
 * coordinator analysis, stamps the send date, sets the new status, releases the checkout and
 * saves. Notificacao returns null, so no email action is built.
 */
#region

using System;
using System.Linq;
using System.Threading.Tasks;
using ParceiroRural.Domain.Propostas.Enums;
using DraleVel.Domain.Checkout;
using DraleVel.Domain.Excecoes;
using DraleVel.Domain.Pessoas;
using DraleVel.Domain.Propostas;
using TelroZa.BLL.Validacoes.ValidacoesDeAnalises;
using TelroZa.Context;
using PrivatraUtil3;

#endregion

namespace TelroZa.BLL.Acoes.AcoesDeAnalises
{
    public sealed class AcaoEncaminharParaAlcadaCoordenador : AcaoDeAnalise
    {
        public AcaoEncaminharParaAlcadaCoordenador(int idProposta, Usuario usuario) : base(idProposta, usuario)
        {
        }

        protected override async Task Validacao()
        {
            // The user checks run first, so a user who is not a Sureg analyst is rejected before
            // the proposal or its attachments are read.
            ValidarUsuario();
            await ValidarAnalise();
        }

        private void ValidarUsuario()
        {
            Usuario.DeveSerColaborador().DeveSerAnalistaSureg();
        }

        private async Task ValidarAnalise()
        {
            Proposta.DeveEstarEmAnaliseSureg().DeveEstarEmCheckout().DeveSerColaboradorEfetuouCheckout(Usuario.Colaborador);

            // At least one of the two must hold: a non-blank observation, or an attachment in
            // status 4. If both are missing, the action stops here.
            if (!ObservacaoPreenchida() && !PossuiAnexosParaAlcada()) {
                throw new ExpectedException("Você deve preencher a observação ou marcar no mínimo um anexo como alçada para encaminhar a proposta para alçada coordenador!");
            }

            await new ValidacaoDeMotivosParaAnexosPendentes(Proposta).ExecutarAsync();
        }

        private bool ObservacaoPreenchida()
        {
            return !StringHelper.IsNullOrWhiteSpace(Proposta.AnaliseSureg.Observacao);
        }

        private bool PossuiAnexosParaAlcada()
        {
            // Returns false for an empty attachment list. Otherwise it is true as soon as one
            // Sureg analysis attachment has Status 4.
            return Proposta.AnaliseSureg.AnaliseSuregAnexos.Any(a => a.Status == 4);
        }

        protected override async Task Acao()
        {
            // Suppress runs this block outside any ambient transaction. The history insert in
            // Versionar and the SubmitChanges below are therefore separate saves.
            using (var transaction = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Suppress)) {
                if (Proposta.AnaliseSureg.PossuiAnaliseCoordenador()) {
                    Versionar();
                }

                Proposta.DataEnviadoCoordenador = DateTime.Now;
                PropostaHelper.SetStatus(Proposta, StatusDaProposta.AlcadaCoordenador);
                PropostaCheckoutHelper.LiberarCheckout(Proposta);

                Db.SubmitChanges();

                transaction.Complete();
            }

            await Task.CompletedTask;
        }

        private void Versionar()
        {
            var analise = Proposta.AnaliseSureg.AnaliseCoordenador;

            // A history row is written only if the earlier coordinator analysis was returned to
            // Sureg and linked to a Sureg history entry. This guard lets the .Value reads below
            // not throw.
            if (analise.DataDevolvidoSureg == null || analise.IdHistoricoAnaliseSureg == null)
                return;

            var historico = new HistoricoAnaliseCoordenador {
                IdAnaliseCoordenador = analise.IdAnaliseSureg,
                Versao = analise.Versao,
                DataCriacao = analise.DataCriacao,
                IdColaborador = analise.IdColaborador,
                Observacao = analise.Observacao,
                DataDevolvidoSureg = analise.DataDevolvidoSureg.Value,
                IdHistoricoAnaliseSureg = analise.IdHistoricoAnaliseSureg.Value
            };

            Db.HistoricoAnaliseCoordenadors.InsertOnSubmit(historico);
            Db.SubmitChanges();

            // The live analysis then starts a new round. For example, version 2 is archived as
            // Versao 2 and the analysis goes on as version 3, with a new date and an empty
            // observation. The SubmitChanges in Acao saves these resets.
            analise.Versao++;
            analise.DataCriacao = DateTime.Now;
            analise.DataDevolvidoSureg = null;
            analise.Observacao = string.Empty;
            analise.IdHistoricoAnaliseSureg = null;
        }

        protected override AcaoEnviarEmailDeNotificacao Notificacao() => null;
    }
}
